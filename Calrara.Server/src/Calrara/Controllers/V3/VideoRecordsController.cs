/*
 * Exposes video records over HTTP. The GET action reads every row of D_VideoRecords, joined to
 * Cameras so clients see a camera Guid instead of the internal CameraID, and maps each row to a
 * VideoRecord. The POST action goes the other way: it turns each posted camera Guid back into a
 * CameraID, inserts the record, and copies the Guid the database generates onto the posted object.
 * Both actions share the action name "index" and differ only by HTTP verb.
 */
using Calrara.Server.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Web.Http;

namespace Calrara.Controllers.V3
{
    /// <summary>
    /// One video record as clients send and receive it; the nullable members hold SQL NULL columns,
    /// and Guid is empty on a new record until the POST action fills it in.
    /// </summary>
    public class VideoRecord : Calrara.Server.Controllers.V1.SCSObject
    {
        public Nullable<Guid> Guid { get; set; }
        public Nullable<Guid> CameraGuid { get; set; }
        public DateTime ReferenceTime { get; set; }
        public Nullable<DateTime> ExpiryTime { get; set; }
        public string VideoUrl { get; set; }
        public string ThumbnailUrl { get; set; }
        public string Resolution { get; set; }
    }

    /// <summary>
    /// Sets the XML root element to "VideoRecords" when the list is serialized as XML.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "VideoRecords")]
    public class VideoRecordsContainer : System.Collections.Generic.List<VideoRecord>
    { }

    public class VideoRecordsController : System.Web.Http.ApiController
    {
        [Swashbuckle.Swagger.Annotations.SwaggerOperation(Tags = new[] { "VideoRecords" })]
        [System.Web.Http.HttpGet]
        [System.Web.Http.ActionName("index")]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public Calrara.Controllers.V3.VideoRecordsContainer VideoRecords()
        {
            Calrara.Controllers.V3.VideoRecordsContainer videoRecordsContainer = new Calrara.Controllers.V3.VideoRecordsContainer();

            Calrara.Server.Services.OmniaDatabaseLink db = new Calrara.Server.Services.OmniaDatabaseLink();
            db.CommandType = System.Data.CommandType.Text;
            // The left join keeps a record whose CameraID is NULL or matches no camera, and such a
            // record comes back with a DBNull CameraGuid.
            string cmd = @"
				select V.Guid, C.Guid as CameraGuid, ReferenceTime, ExpiryTime, VideoUrl, ThumbnailUrl, Resolution from D_VideoRecords V
				left join Cameras C on C.CameraID = V.CameraID
			";
            System.Data.DataTable result = db.ExecuteQuery(cmd);
            // A null table just leaves the container empty, so the client gets an empty list.
            if ((result != null))
            {
                foreach (System.Data.DataRow row in result.Rows)
                {
                    Calrara.Controllers.V3.VideoRecord videoRecord = new Calrara.Controllers.V3.VideoRecord();
                    // Guid, ReferenceTime and VideoUrl are cast with no DBNull check, so these
                    // columns are taken to be non-null; the other columns are only read when they
                    // hold a value.
                    videoRecord.Guid = (System.Guid)row["Guid"];
                    if ((row["CameraGuid"] != System.DBNull.Value))
                    {
                        videoRecord.CameraGuid = (System.Guid)row["CameraGuid"];
                    }
                    videoRecord.ReferenceTime = (System.DateTime)row["ReferenceTime"];
                    if ((row["ExpiryTime"] != System.DBNull.Value))
                    {
                        videoRecord.ExpiryTime = (System.DateTime)row["ExpiryTime"];
                    }
                    if ((row["ThumbnailUrl"] != System.DBNull.Value))
                    {
                        videoRecord.ThumbnailUrl = (string)row["ThumbnailUrl"];
                    }
                    if ((row["Resolution"] != System.DBNull.Value))
                    {
                        videoRecord.Resolution = (string)row["Resolution"];
                    }
                    videoRecord.VideoUrl = (string)row["VideoUrl"];
                    videoRecordsContainer.Add(videoRecord);
                }
            }
            return videoRecordsContainer;
        }

        [Swashbuckle.Swagger.Annotations.SwaggerOperation(Tags = new[] { "VideoRecords" })]
        [System.Web.Http.HttpPost]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        [System.Web.Http.ActionName("index")]
        public Calrara.Controllers.V3.VideoRecordsContainer VideoRecords(Calrara.Controllers.V3.VideoRecordsContainer videoRecordsContainer)
        {
            Calrara.Server.Services.OmniaDatabaseLink db = new Calrara.Server.Services.OmniaDatabaseLink();
            db.CommandType = System.Data.CommandType.Text;
            foreach (Calrara.Controllers.V3.VideoRecord videoRecord in videoRecordsContainer)
            {
                string cmd = "";
                // camId stays null when no CameraGuid is posted or the Guid matches no camera, and
                // the record is then inserted with a NULL CameraID rather than rejected.
                Nullable<int> camId = null;
                if (videoRecord.CameraGuid.HasValue)
                {
                    cmd = "select CameraID from Cameras where GUID = @CameraGUID";
                    db.AddParameter("@CameraGUID", videoRecord.CameraGuid, SqlDbType.UniqueIdentifier);
                    System.Data.DataTable cameres = db.ExecuteQueryWithPrepare(cmd);
                    if ((cameres != null && cameres.Rows.Count > 0))
                    {
                        // Only the first matching row is used if several cameras share the Guid.
                        camId = (int)cameres.Rows[0]["CameraID"];
                    }
                }
                // The new VideoRecordID is the current maximum plus one, so an empty table gives 1
                // and a maximum of 7 gives 8. The OUTPUT clause puts the GUID the database
                // generated into @op, and the final select returns it.
                cmd = @"
					declare @op table (GUID uniqueidentifier)
					INSERT INTO D_VideoRecords (VideoRecordID, ReferenceTime,ExpiryTime,CameraID, VideoUrl, ThumbnailUrl, Resolution)
					output inserted.GUID into @op
					select isnull(Max(VideoRecordID), 0) +1 as NewVideoRecordID, @ReferenceTime, @ExpiryTime, @CameraID, @VideoUrl, @ThumbnailUrl, @Resolution from D_VideoRecords
					select top 1 GUID from @op
				";
                db.AddParameter("@ReferenceTime", videoRecord.ReferenceTime, System.Data.SqlDbType.DateTime);
                db.AddParameter("@ExpiryTime", videoRecord.ExpiryTime, System.Data.SqlDbType.DateTime);
                db.AddParameter("@CameraID", camId, System.Data.SqlDbType.Int);
                db.AddParameter("@VideoUrl", videoRecord.VideoUrl, System.Data.SqlDbType.VarChar, 500);
                db.AddParameter("@ThumbnailUrl", videoRecord.ThumbnailUrl, System.Data.SqlDbType.VarChar, 500);
                db.AddParameter("@Resolution", videoRecord.Resolution, System.Data.SqlDbType.VarChar, 50);
                System.Data.DataTable result = db.ExecuteQueryWithPrepare(cmd);
                if ((result != null))
                {
                    // Writes the generated Guid back onto the posted object; if the query returns
                    // null, Guid keeps whatever value was posted.
                    videoRecord.Guid = (System.Guid)result.Rows[0]["GUID"];
                }
            }
            // Returns the same instances it received, now carrying their new Guids, so the caller
            // can match each one to what it sent.
            return videoRecordsContainer;
        }
    }
}
