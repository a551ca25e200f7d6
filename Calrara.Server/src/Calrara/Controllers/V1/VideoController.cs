/*
 * Stores and lists video records in the Omnia database, each optionally tied to a camera by its
 * guid. The GET action reads every row of D_VideoRecords joined to Cameras and leaves properties
 * unset where columns are null. The POST action walks the posted records, converts each CameraGuid
 * to the integer CameraID, inserts a row and writes the database-assigned GUID back onto the item
 * before returning the same container.
 */
using Calrara.Server.Controllers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using System.Xml.Serialization;
using Calrara.Server.Controllers.V1;

namespace Calrara.Controllers.V1
{
    /// <summary>
    /// Guid and CameraGuid are nullable so a posted record can omit them; Guid is filled in from
    /// the insert.
    /// </summary>
    public class VideoRecord : SCSObject
    {
        public Guid? Guid { get; set; }
        public Guid? CameraGuid { get; set; }
        public DateTime ReferenceTime { get; set; }
        public DateTime? ExpiryTime { get; set; }
        public string VideoUrl { get; set; }
        public string ThumbnailUrl { get; set; }
        public string Resolution { get; set; }
    }

    /// <summary>
    /// XmlRoot names the XML root VideoRecords; deriving from List lets JSON serialize it as a
    /// plain array.
    /// </summary>
    [XmlRoot("VideoRecords")]
    public class VideoRecordsContainer : List<VideoRecord>
    {

    }

    public class VideoRecordsController : ApiController
    {
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        [ActionName("index")]
        public VideoRecordsContainer VideoRecords()
        {
            var container = new VideoRecordsContainer();
            var db = new Server.Services.OmniaDatabaseLink();
            db.CommandType = CommandType.Text;
            // The left join keeps records with no matching camera; their CameraGuid comes back as
            // DBNull.
            string cmd = @"
				select V.Guid, C.Guid as CameraGuid, ReferenceTime, ExpiryTime, VideoUrl, ThumbnailUrl, Resolution from D_VideoRecords V
				left join Cameras C on C.CameraID = V.CameraID
			";

            var result = db.ExecuteQuery(cmd);
            // A null result yields an empty container rather than an error.
            if (result != null)
            {
                foreach (DataRow row in result.Rows)
                {
                    var vr = new VideoRecord();
                    // Guid, ReferenceTime and VideoUrl are cast without DBNull checks, so those
                    // columns are expected to hold values; the others are checked first.
                    vr.Guid = (Guid)row["Guid"];
                    if (row["CameraGuid"] != DBNull.Value)
                        vr.CameraGuid = (Guid)row["CameraGuid"];
                    vr.ReferenceTime = (DateTime)row["ReferenceTime"];
                    if (row["ExpiryTime"] != DBNull.Value)
                        vr.ExpiryTime = (DateTime)row["ExpiryTime"];
                    if (row["ThumbnailUrl"] != DBNull.Value)
                        vr.ThumbnailUrl = (string)row["ThumbnailUrl"];
                    if (row["Resolution"] != DBNull.Value)
                        vr.Resolution = (string)row["Resolution"];
                    vr.VideoUrl = (string)row["VideoUrl"];

                    container.Add(vr);
                }
            }

            return container;
        }

        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpPost]
        [ActionName("index")]
        public VideoRecordsContainer VideoRecords(VideoRecordsContainer videoRecordsContainer)
        {
            var db = new Server.Services.OmniaDatabaseLink();
            db.CommandType = CommandType.Text;

            // Records are inserted one at a time on the same database link, each with its own
            // camera lookup.
            foreach (var item in videoRecordsContainer)
            {
                string cmd = "";
                int? cameraID = null;
                if (item.CameraGuid.HasValue)
                {
                    // Get the cameraID
                    cmd = "select CameraID from Cameras where GUID = @CameraGUID";
                    db.AddParameter("@CameraGUID", item.CameraGuid, SqlDbType.UniqueIdentifier);
                    // An unknown camera guid leaves cameraID null, so the record is stored without
                    // a camera rather than rejected.
                    var vt = db.ExecuteQueryWithPrepare(cmd);
                    if (vt != null && vt.Rows.Count > 0)
                        cameraID = (int)vt.Rows[0]["CameraID"];
                }
                // The new VideoRecordID is the current maximum plus one, or 1 on an empty table;
                // the OUTPUT clause captures the GUID the database assigns so the final select can
                // return it.
                cmd = @"
					declare @op table (GUID uniqueidentifier)
					INSERT INTO D_VideoRecords (VideoRecordID, ReferenceTime,ExpiryTime,CameraID, VideoUrl, ThumbnailUrl, Resolution)
					output inserted.GUID into @op
					select isnull(Max(VideoRecordID), 0) +1 as NewVideoRecordID, @ReferenceTime, @ExpiryTime, @CameraID, @VideoUrl, @ThumbnailUrl, @Resolution from D_VideoRecords
					select top 1 GUID from @op
				";
                db.AddParameter("@ReferenceTime", item.ReferenceTime, SqlDbType.DateTime);
                db.AddParameter("@ExpiryTime", item.ExpiryTime, SqlDbType.DateTime);
                db.AddParameter("@CameraID", cameraID ?? (int?)null, SqlDbType.Int);
                db.AddParameter("@VideoUrl", item.VideoUrl, SqlDbType.VarChar, 500);
                db.AddParameter("@ThumbnailUrl", item.ThumbnailUrl, SqlDbType.VarChar, 500);
                db.AddParameter("@Resolution", item.Resolution, SqlDbType.VarChar, 50);

                var result = db.ExecuteQueryWithPrepare(cmd);
                if (result != null)
                {
                    // Only when a result comes back is the item's Guid set; otherwise it keeps the
                    // value it was posted with.
                    item.Guid = (Guid)result.Rows[0]["GUID"];
                }
            }
            // Returns the posted container itself, now carrying the new GUIDs.
            return videoRecordsContainer;
        }


    }
}
