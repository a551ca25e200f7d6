/*
 * Converts the TMC location of one event row into the DATEX II location of an existing situation
 * record, choosing the encoding from the row's locationType. Edge-based rows (type 2) first map an
 * arc to a TMC path. Edge rows and kilometric rows (types 5 and 6) then walk the ordered point
 * sequence of a TMC road to find the reference point behind a kilometre value and the offset from
 * it. Point rows (types 3 and 4) copy location codes and distances from the event row as they are.
 * Each branch writes only groupOfLocations of sp.situation[0].situationRecord[index]. In the edge
 * branch the path reader stays open until the record is built, while point readers are closed as
 * soon as their search ends.
 */
using System;
using System.Data.SqlClient;

using Calrara.Server.Util;
using LC = Calrara.Server.Controllers.V3.DatexII.v2_3;

namespace Calrara.Server.Controllers.V3.Datex
    {
	partial class Datex2Translator
        {
		/// <summary>
		/// Fills the record at index in the first situation of sp from the current row of
		/// eventInstanceReader, which must already sit on a row with a locationType column. The
		/// record must already exist. A missing situation or index, like any other exception here,
		/// is caught at the end and only logged, so the caller gets no signal and the record may be
		/// left with no location or a partly built one. Type 1 and any value outside 1 to 6 leave
		/// the record untouched.
		/// </summary>
		public void SetTmcLocations(ref LC.SituationPublication sp,int index,SqlDataReader eventInstanceReader)
		{
			// tmc occurrence locations
			try
			{
				// The column is converted again in each else-if. A DBNull locationType makes
				// Convert.ToInt32 throw, so the method ends in the catch.
				if(Convert.ToInt32(eventInstanceReader["locationType"])==1)
				{
					// none tmc occurrence
					return;
				}
				else if(Convert.ToInt32(eventInstanceReader["locationType"])==2)
				{
					// edge based PARTLYTMCOCCURRENCE
					int arcId=Convert.ToInt32(eventInstanceReader["arcId"]);
					// dir stays "1" unless the arc id carries the offset handled below. It is
					// spliced into the query text as is.
					string dir="1";
					// Ids at or above 500000000 are folded back to the base edge id and queried
					// with Dir=-1. For example, 500000123 becomes edge 123 with Dir=-1, while 123
					// itself is queried with Dir=1.
					if(arcId>=500000000)
					{
						arcId-=500000000;
						dir="-1";
					}
					// This connection carries the path query. Its reader is read again after the
					// point search (Cid, TabCd, Version, TmcDirection), so it stays open until the
					// finally at the end of this branch.
					SqlConnection conn = Utility.OpenDB();
					SqlDataReader datasetReader = null;
					try
					{
					SqlCommand sqlComm = conn.CreateCommand();
					// The path sequence is joined to its path header to get the location table
					// keys, road, direction and the KmPoint of this edge along the path.
					string sqlQuery = "SELECT MN_TMCPATHS.Cid, MN_TMCPATHS.TabCd, MN_TMCPATHS.Version," +
						"MN_TMCPATHS.RoadLcd, MN_TMCPATHS.TmcDirection, MN_TMCPATHS.StartingPointLcd, " +
						"MN_TMCPATHSEQ.TmcPathId, MN_TMCPATHSEQ.KmPoint, MN_TMCPATHSEQ.SeqNr " +
						"FROM MN_TMCPATHSEQ, MN_TMCPATHS WHERE MN_TMCPATHSEQ.EdgeId=" + arcId + " AND " +
						"MN_TMCPATHSEQ.Dir=" + dir + " AND MN_TMCPATHSEQ.TmcPathId=MN_TMCPATHS.TmcPathId";
					sqlComm.CommandText = sqlQuery;
					// Only the first matching row is read, so if the edge lies on several paths
					// the others are ignored. If it lies on none, the record gets no location.
					datasetReader = sqlComm.ExecuteReader();
					if(datasetReader.Read())
					{
						// has TMC path
						SqlConnection mapCatalogueConn = Utility.OpenDB();
						// The point query runs on a second connection from Utility.OpenDB so that
						// datasetReader can stay open at the same time. A SqlConnection without
						// multiple active result sets allows only one open reader.
						SqlDataReader mapCatalogueDatasetReader = null;
						// These defaults survive when the point sequence is empty or the direction
						// is neither 1 nor -1. The record then gets an empty location code and an
						// offset of 0.
						string tmcPointLcd=string.Empty;
						float offsetDistance=0;
						try
						{
						SqlCommand mapCatalogueSqlCommand = mapCatalogueConn.CreateCommand();
						// Points of the path's road in its table and direction, ordered by SeqNr.
						// The search below relies on that order following the direction of travel:
						// Distance rising for direction 1 and falling for -1.
						string mapCatalogueQuery = "SELECT PointLcd, Distance FROM MTMC_POINTSEQ WHERE Cid=@cid" +
							" AND TabCd=@tabCd" +
							" AND RoadLcd=@roadLcd" +
							" AND Direction=@direction" +
							" ORDER BY SeqNr";
						mapCatalogueSqlCommand.CommandText = mapCatalogueQuery;
						mapCatalogueSqlCommand.Parameters.AddWithValue("@cid", datasetReader["Cid"]);
						mapCatalogueSqlCommand.Parameters.AddWithValue("@tabCd", datasetReader["TabCd"]);
						mapCatalogueSqlCommand.Parameters.AddWithValue("@roadLcd", datasetReader["RoadLcd"]);
						mapCatalogueSqlCommand.Parameters.AddWithValue("@direction", datasetReader["TmcDirection"]);
						mapCatalogueDatasetReader = mapCatalogueSqlCommand.ExecuteReader();
						// start finding closest mappoint
						switch(datasetReader["TmcDirection"].ToString())
						{
							// The direction is compared as text here, so a value that does not
							// print exactly as "1" or "-1" falls to default and no point is
							// searched.
							case "1":
							{
								// positive
								if(mapCatalogueDatasetReader.Read())
								{
									// The first point is taken unconditionally, so it is kept even
									// when it already lies past KmPoint, with a negative offset.
									// For example, a first Distance of 1.0 and KmPoint 0.4 give an
									// offset of -0.6.
									tmcPointLcd=Convert.ToString(mapCatalogueDatasetReader["PointLcd"]);
									offsetDistance=Convert.ToSingle(datasetReader["KmPoint"])-Convert.ToSingle(mapCatalogueDatasetReader["Distance"]);
								}
								// Each further point whose Distance does not exceed KmPoint
								// replaces the candidate, so the result is the last point at or
								// before KmPoint. Example: Distances 0, 2.5, 4.0 with KmPoint 3.2
								// stop at 4.0 and keep the point at 2.5 with an offset of about
								// 0.7 (float arithmetic).
								while(mapCatalogueDatasetReader.Read())
								{
									if(Convert.ToSingle(mapCatalogueDatasetReader["Distance"])>Convert.ToSingle(datasetReader["KmPoint"]))
										break;
									tmcPointLcd=Convert.ToString(mapCatalogueDatasetReader["PointLcd"]);
									offsetDistance=Convert.ToSingle(datasetReader["KmPoint"])-Convert.ToSingle(mapCatalogueDatasetReader["Distance"]);
								}
								break;
							}
							// Mirror of the positive search for falling Distance values, with the
							// offset taken as Distance minus KmPoint.
							case "-1":
							{
								// negative
								if(mapCatalogueDatasetReader.Read())
								{
									tmcPointLcd=Convert.ToString(mapCatalogueDatasetReader["PointLcd"]);
									offsetDistance=Convert.ToSingle(mapCatalogueDatasetReader["Distance"])-Convert.ToSingle(datasetReader["KmPoint"]);
								}
								// A point is accepted while its Distance is not below KmPoint.
								// Distances 10, 7, 5 with KmPoint 6 keep the point at 7 with an
								// offset of 1 and stop at 5.
								while(mapCatalogueDatasetReader.Read())
								{
									if(Convert.ToSingle(mapCatalogueDatasetReader["Distance"])<Convert.ToSingle(datasetReader["KmPoint"]))
										break;
									tmcPointLcd=Convert.ToString(mapCatalogueDatasetReader["PointLcd"]);
									offsetDistance=Convert.ToSingle(mapCatalogueDatasetReader["Distance"])-Convert.ToSingle(datasetReader["KmPoint"]);
								}
								break;
							}
						// Direction 0 or any other value skips the search. The record is still
						// built below with the empty code and offset 0.
						default:
							{

								break;
							}
						}
						// end finding closest mappoint
						}
						finally
						{
						// The reader is still null when ExecuteReader threw, hence the check
						// before closing.
						if(mapCatalogueDatasetReader!=null)
							mapCatalogueDatasetReader.Close();
						Utility.CloseDB(mapCatalogueConn);
						}
						// This is still inside the path-row branch, so the current row of
						// datasetReader supplies the table keys and direction below. Edges without
						// a TMC path never reach this point.
						LC.SituationRecord situtionRecord=sp.situation[0].situationRecord[index];
						situtionRecord.groupOfLocations=new LC.Point();
						((LC.Point)situtionRecord.groupOfLocations).alertCPoint=new LC.AlertCMethod4Point();
						((LC.Point)situtionRecord.groupOfLocations).alertCPoint.alertCLocationCountryCode=datasetReader["Cid"].ToString();
						((LC.Point)situtionRecord.groupOfLocations).alertCPoint.alertCLocationTableNumber=datasetReader["TabCd"].ToString();
						((LC.Point)situtionRecord.groupOfLocations).alertCPoint.alertCLocationTableVersion=datasetReader["Version"].ToString();
						((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCDirection=new LC.AlertCDirection();
						// Here the direction is converted as a number: -1, 0 and 1 map to
						// negative, both and positive, and any other value maps to unknown.
						switch(Convert.ToInt32(datasetReader["TmcDirection"]))
						{
							case -1:
								((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.negative;
								break;
							case 0:
								((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.both;
								break;
							case 1:
								((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.positive;
								break;
						default:
							{
								((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.unknown;
								break;
							}
						}
						(((LC.AlertCMethod4Point)(situtionRecord.groupOfLocations as LC.Point).alertCPoint).alertCMethod4PrimaryPointLocation=new LC.AlertCMethod4PrimaryPointLocation()).alertCLocation=new LC.AlertCLocation()
						;
						((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCMethod4PrimaryPointLocation.alertCLocation.specificLocation=tmcPointLcd;

						((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCMethod4PrimaryPointLocation.offsetDistance = new LC.OffsetDistance();
						((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCMethod4PrimaryPointLocation.offsetDistance.offsetDistance = offsetDistance.ToString();
					}
					}
					finally
					{
					// The path reader and its connection are closed only here, after the record
					// has been built, which keeps the datasetReader reads above valid.
					if(datasetReader!=null)
						datasetReader.Close();
					Utility.CloseDB(conn);
					}
				}
				else if(Convert.ToInt32(eventInstanceReader["locationType"])==3 || Convert.ToInt32(eventInstanceReader["locationType"])==4)
				{
					// point based PARTLYTMCOCCURRENCE
					// has primary but no secondary
					LC.SituationRecord situtionRecord=sp.situation[0].situationRecord[index];
					// These types make no database lookup: codes, direction and distances come
					// from the event row itself. A primary code without a secondary gives a Point,
					// both give a Linear, and a missing primary leaves the record untouched.
					if
						(
						eventInstanceReader["tmcPriPointLcd"]!=System.DBNull.Value
						&& eventInstanceReader["tmcSecPointLcd"]==System.DBNull.Value
						)
					{
						// point based
                        situtionRecord.groupOfLocations = new LC.Point();
						((LC.Point)situtionRecord.groupOfLocations).alertCPoint=new LC.AlertCMethod4Point();
						((LC.Point)situtionRecord.groupOfLocations).alertCPoint.alertCLocationCountryCode=eventInstanceReader["tmcCid"].ToString();
						((LC.Point)situtionRecord.groupOfLocations).alertCPoint.alertCLocationTableNumber=eventInstanceReader["tmcTabCd"].ToString();
						((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCDirection=new LC.AlertCDirection();
						// Same mapping as in the edge branch: 1 is positive, -1 negative, 0 both
						// and anything else unknown. A DBNull direction makes Convert.ToInt32
						// throw after the Point has already been attached.
						if(Convert.ToInt32(eventInstanceReader["tmcDirection"])==1)
						{
							((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.positive;
						}
						else if(Convert.ToInt32(eventInstanceReader["tmcDirection"])==-1)
						{
							// negative
							((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.negative;
						}
						else if(Convert.ToInt32(eventInstanceReader["tmcDirection"])==0)
						{
							((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.both;
						}
						else
						{
							((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.unknown;
						}
						(((LC.AlertCMethod4Point)(situtionRecord.groupOfLocations as LC.Point).alertCPoint).alertCMethod4PrimaryPointLocation=new LC.AlertCMethod4PrimaryPointLocation()).alertCLocation=new LC.AlertCLocation()
						;
						((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCMethod4PrimaryPointLocation.alertCLocation.specificLocation=eventInstanceReader["tmcPriPointLcd"].ToString();
						// tmcPriDistance is copied as stored, with no point search. The offset
						// element is left out when the distance is null.
						if(eventInstanceReader["tmcPriDistance"]!=System.DBNull.Value)
						{
							((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCMethod4PrimaryPointLocation.offsetDistance=new LC.OffsetDistance();
							((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCMethod4PrimaryPointLocation.offsetDistance.offsetDistance=eventInstanceReader["tmcPriDistance"].ToString();
						}
					}
					else if(eventInstanceReader["tmcPriPointLcd"]!=System.DBNull.Value && eventInstanceReader["tmcSecPointLcd"]!=System.DBNull.Value)
					{
						// linear based
                        situtionRecord.groupOfLocations = new LC.Linear();
						((LC.Linear)situtionRecord.groupOfLocations).alertCLinear=new LC.AlertCMethod4Linear();
						((LC.Linear)situtionRecord.groupOfLocations).alertCLinear.alertCLocationCountryCode=eventInstanceReader["tmcCid"].ToString();
						((LC.Linear)situtionRecord.groupOfLocations).alertCLinear.alertCLocationTableNumber=eventInstanceReader["tmcTabCd"].ToString();
						((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCDirection=new LC.AlertCDirection();
						// The column is named TmcDirection here. SqlDataReader falls back to a
						// case-insensitive name match, so this reads the same tmcDirection column
						// as the point case.
						if(Convert.ToInt32(eventInstanceReader["TmcDirection"])==1)
						{
							((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.positive;
						}
						else if(Convert.ToInt32(eventInstanceReader["TmcDirection"])==-1)
						{
							// negative
							((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.negative;
						}
						else if(Convert.ToInt32(eventInstanceReader["TmcDirection"])==0)
						{
							((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.both;
						}
						else
						{
							((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.unknown;
						}
						(((LC.AlertCMethod4Linear)(situtionRecord.groupOfLocations as LC.Linear).alertCLinear).alertCMethod4PrimaryPointLocation=new LC.AlertCMethod4PrimaryPointLocation()).alertCLocation=new LC.AlertCLocation()
						;
						((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCMethod4PrimaryPointLocation.alertCLocation.specificLocation=eventInstanceReader["tmcPriPointLcd"].ToString();
						// The primary and secondary offsets are each optional and independent of
						// one another; the secondary follows the same null rule below.
						if(eventInstanceReader["tmcPriDistance"]!=System.DBNull.Value)
						{
							((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCMethod4PrimaryPointLocation.offsetDistance=new LC.OffsetDistance()
							;
							((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCMethod4PrimaryPointLocation.offsetDistance.offsetDistance=eventInstanceReader["tmcPriDistance"].ToString();
						}
						(((LC.AlertCMethod4Linear)(situtionRecord.groupOfLocations as LC.Linear).alertCLinear).alertCMethod4SecondaryPointLocation=new LC.AlertCMethod4SecondaryPointLocation()).alertCLocation=new LC.AlertCLocation()
						;
						((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCMethod4SecondaryPointLocation.alertCLocation.specificLocation=eventInstanceReader["tmcSecPointLcd"].ToString();
						if(eventInstanceReader["tmcSecDistance"]!=System.DBNull.Value)
						{
							((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCMethod4SecondaryPointLocation.offsetDistance=new LC.OffsetDistance();
							((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCMethod4SecondaryPointLocation.offsetDistance.offsetDistance=eventInstanceReader["tmcSecDistance"].ToString();
						}
					}
				}
				else if(Convert.ToInt32(eventInstanceReader["locationType"])==5)
				{
					// partly point occurrence partly edge occurrence
					// point based fully kilometric point based
					SqlConnection mapCatalogueConn = Utility.OpenDB();
					// The event row names a TMC road and a kilometre value (tmcPriDistance)
					// instead of a point code. The nearest point is therefore looked up in
					// MTMC_POINTSEQ with the row's own tmcCid, tmcTabCd, tmcRoadLcd and
					// tmcDirection.
					SqlCommand mapCatalogueSqlCommand = mapCatalogueConn.CreateCommand();
					string mapCatalogueQuery = "SELECT PointLcd, Distance FROM MTMC_POINTSEQ WHERE Cid=@cid" +
						" AND TabCd=@tabCd" +
						" AND RoadLcd=@roadLcd" +
						" AND Direction=@direction" +
						" ORDER BY SeqNr";
					mapCatalogueSqlCommand.CommandText = mapCatalogueQuery;
					mapCatalogueSqlCommand.Parameters.AddWithValue("@cid", eventInstanceReader["tmcCid"]);
					mapCatalogueSqlCommand.Parameters.AddWithValue("@tabCd", eventInstanceReader["tmcTabCd"]);
					mapCatalogueSqlCommand.Parameters.AddWithValue("@roadLcd", eventInstanceReader["tmcRoadLcd"]);
					mapCatalogueSqlCommand.Parameters.AddWithValue("@direction", eventInstanceReader["tmcDirection"]);
					SqlDataReader mapCatalogueDatasetReader = mapCatalogueSqlCommand.ExecuteReader();
					string tmcPointLcd=string.Empty;
					float offsetDistance=0;
					try
					{
					// start finding closest mappoint
					if(eventInstanceReader["tmcDirection"].ToString()=="1")
					{
						// positive
						if(mapCatalogueDatasetReader.Read())
						{
							// Same rule as the edge search, with tmcPriDistance in place of
							// KmPoint: the first point is kept even when it lies past the
							// distance. If the road has points, a null tmcPriDistance makes
							// Convert.ToSingle throw here, and the method ends in the catch
							// without a location.
							tmcPointLcd=Convert.ToString(mapCatalogueDatasetReader["PointLcd"]);
							offsetDistance=Convert.ToSingle(eventInstanceReader["tmcPriDistance"])-Convert.ToSingle(mapCatalogueDatasetReader["Distance"]);
						}
						// The result is the last point at or before tmcPriDistance. For example,
						// Distances 0, 5, 10 with tmcPriDistance 7 give the point at 5 with an
						// offset of 2.
						while(mapCatalogueDatasetReader.Read())
						{
							if(Convert.ToSingle(mapCatalogueDatasetReader["Distance"])>Convert.ToSingle(eventInstanceReader["tmcPriDistance"]))
								break;
							tmcPointLcd=Convert.ToString(mapCatalogueDatasetReader["PointLcd"]);
							offsetDistance=Convert.ToSingle(eventInstanceReader["tmcPriDistance"])-Convert.ToSingle(mapCatalogueDatasetReader["Distance"]);
						}
					}
					else if(eventInstanceReader["tmcDirection"].ToString()=="-1")
					{
						// negative
						if(mapCatalogueDatasetReader.Read())
						{
							tmcPointLcd=Convert.ToString(mapCatalogueDatasetReader["PointLcd"]);
							offsetDistance=Convert.ToSingle(mapCatalogueDatasetReader["Distance"])-Convert.ToSingle(eventInstanceReader["tmcPriDistance"]);
						}
						// Falling search: Distances 12, 8, 3 with tmcPriDistance 7 keep 8 with an
						// offset of 1 and stop at 3.
						while(mapCatalogueDatasetReader.Read())
						{
							if(Convert.ToSingle(mapCatalogueDatasetReader["Distance"])<Convert.ToSingle(eventInstanceReader["tmcPriDistance"]))
								break;
							tmcPointLcd=Convert.ToString(mapCatalogueDatasetReader["PointLcd"]);
							offsetDistance=Convert.ToSingle(mapCatalogueDatasetReader["Distance"])-Convert.ToSingle(eventInstanceReader["tmcPriDistance"]);
						}
					}
					// end finding closest mappoint
					}
					finally
					{
					mapCatalogueDatasetReader.Close();
					Utility.CloseDB(mapCatalogueConn);
					}
					LC.SituationRecord situtionRecord=sp.situation[0].situationRecord[index];
					// Only a row with a primary distance and no secondary distance becomes a
					// Point. With a secondary distance the search above still runs, but nothing is
					// written. A direction other than 1 or -1 skipped the search, so the Point
					// then carries an empty code and offset 0.
					if
					(
						eventInstanceReader["tmcPriDistance"]!=System.DBNull.Value
						&& eventInstanceReader["tmcSecDistance"]==System.DBNull.Value
					)
					{
						// point based
                        situtionRecord.groupOfLocations = new LC.Point();
						((LC.Point)situtionRecord.groupOfLocations).alertCPoint=new LC.AlertCMethod4Point();
						((LC.Point)situtionRecord.groupOfLocations).alertCPoint.alertCLocationCountryCode=eventInstanceReader["tmcCid"].ToString();
						((LC.Point)situtionRecord.groupOfLocations).alertCPoint.alertCLocationTableNumber=eventInstanceReader["tmcTabCd"].ToString();
						((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCDirection=new LC.AlertCDirection();
						if(Convert.ToInt32(eventInstanceReader["tmcDirection"])==1)
						{
							((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.positive;
						}
						else if(Convert.ToInt32(eventInstanceReader["tmcDirection"])==-1)
						{
							// negative
							((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.negative;
						}
						else if(Convert.ToInt32(eventInstanceReader["tmcDirection"])==0)
						{
							((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.both;
						}
						else
						{
							((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.unknown;
						}
						(((LC.AlertCMethod4Point)(situtionRecord.groupOfLocations as LC.Point).alertCPoint).alertCMethod4PrimaryPointLocation=new LC.AlertCMethod4PrimaryPointLocation()).alertCLocation=new LC.AlertCLocation()
						;
						((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCMethod4PrimaryPointLocation.alertCLocation.specificLocation=tmcPointLcd;

						((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCMethod4PrimaryPointLocation.offsetDistance = new LC.OffsetDistance();
						((LC.AlertCMethod4Point)((LC.Point)situtionRecord.groupOfLocations).alertCPoint).alertCMethod4PrimaryPointLocation.offsetDistance.offsetDistance = offsetDistance.ToString();
					}
				}
				else if(Convert.ToInt32(eventInstanceReader["locationType"])==6)
				{
					// One pass over the road's ordered points yields both ends of a stretch: the
					// last point at or before tmcPriDistance as primary, and the first point past
					// tmcSecDistance as secondary.
					SqlConnection mapCatalogueConn = Utility.OpenDB();
					SqlCommand mapCatalogueSqlCommand = mapCatalogueConn.CreateCommand();
					string mapCatalogueQuery = "SELECT PointLcd, Distance FROM MTMC_POINTSEQ WHERE Cid=@cid" +
						" AND TabCd=@tabCd" +
						" AND RoadLcd=@roadLcd" +
						" AND Direction=@direction" +
						" ORDER BY SeqNr";
					mapCatalogueSqlCommand.CommandText = mapCatalogueQuery;
					mapCatalogueSqlCommand.Parameters.AddWithValue("@cid", eventInstanceReader["tmcCid"]);
					mapCatalogueSqlCommand.Parameters.AddWithValue("@tabCd", eventInstanceReader["tmcTabCd"]);
					mapCatalogueSqlCommand.Parameters.AddWithValue("@roadLcd", eventInstanceReader["tmcRoadLcd"]);
					mapCatalogueSqlCommand.Parameters.AddWithValue("@direction", eventInstanceReader["tmcDirection"]);
					SqlDataReader mapCatalogueDatasetReader = mapCatalogueSqlCommand.ExecuteReader();
					// The secondary values keep their empty and 0 defaults when no point lies
					// beyond tmcSecDistance or the direction is not 1 or -1.
					string tmcPriPointLcd=string.Empty;
					float tmcPriOffsetDistance=0;
					string tmcSecPointLcd=string.Empty;
					float tmcSecOffsetDistance=0;
					try
					{
					// start finding closest mappoint
					if(eventInstanceReader["tmcDirection"].ToString()=="1")
					{
						// positive
						if(mapCatalogueDatasetReader.Read())
						{
							tmcPriPointLcd=Convert.ToString(mapCatalogueDatasetReader["PointLcd"]);
							tmcPriOffsetDistance=Convert.ToSingle(eventInstanceReader["tmcPriDistance"])-Convert.ToSingle(mapCatalogueDatasetReader["Distance"]);
						}
						while(mapCatalogueDatasetReader.Read())
						{
							// Once a point passes the primary distance, the primary is frozen.
							// Points up to tmcSecDistance are skipped, and the first point beyond
							// it becomes the secondary, with offset Distance minus tmcSecDistance.
							// Example: Distances 0, 2, 4, 6, 8 with tmcPriDistance 3 and
							// tmcSecDistance 5.5 give primary 2 with offset 1 and secondary 6 with
							// offset 0.5. If tmcSecDistance is not beyond tmcPriDistance, the
							// first point past the primary distance becomes the secondary.
							if(Convert.ToSingle(mapCatalogueDatasetReader["Distance"])>Convert.ToSingle(eventInstanceReader["tmcPriDistance"]))
							{
								// find tmc sec location
								if(Convert.ToSingle(mapCatalogueDatasetReader["Distance"])<=Convert.ToSingle(eventInstanceReader["tmcSecDistance"]))
									continue;
								tmcSecPointLcd=Convert.ToString(mapCatalogueDatasetReader["PointLcd"]);
								tmcSecOffsetDistance=Convert.ToSingle(mapCatalogueDatasetReader["Distance"])-Convert.ToSingle(eventInstanceReader["tmcSecDistance"]);
								break;
							}
							tmcPriPointLcd=Convert.ToString(mapCatalogueDatasetReader["PointLcd"]);
							tmcPriOffsetDistance=Convert.ToSingle(eventInstanceReader["tmcPriDistance"])-Convert.ToSingle(mapCatalogueDatasetReader["Distance"]);
						}
					}
					else if(eventInstanceReader["tmcDirection"].ToString()=="-1")
					{
						// negative
						if(mapCatalogueDatasetReader.Read())
						{
							tmcPriPointLcd=Convert.ToString(mapCatalogueDatasetReader["PointLcd"]);
							tmcPriOffsetDistance=Convert.ToSingle(mapCatalogueDatasetReader["Distance"])-Convert.ToSingle(eventInstanceReader["tmcPriDistance"]);
						}
						while(mapCatalogueDatasetReader.Read())
						{
							// Mirror for falling Distance values, with the secondary offset taken
							// as tmcSecDistance minus Distance. Distances 10, 8, 6, 4, 2 with
							// tmcPriDistance 7 and tmcSecDistance 3.5 give primary 8 with offset 1
							// and secondary 2 with offset 1.5.
							if(Convert.ToSingle(mapCatalogueDatasetReader["Distance"])<Convert.ToSingle(eventInstanceReader["tmcPriDistance"]))
							{
								// find tmc sec location
								if(Convert.ToSingle(mapCatalogueDatasetReader["Distance"])>=Convert.ToSingle(eventInstanceReader["tmcSecDistance"]))
									continue;
								tmcSecPointLcd=Convert.ToString(mapCatalogueDatasetReader["PointLcd"]);
								tmcSecOffsetDistance=Convert.ToSingle(eventInstanceReader["tmcSecDistance"])-Convert.ToSingle(mapCatalogueDatasetReader["Distance"]);
								break;
							}
							tmcPriPointLcd=Convert.ToString(mapCatalogueDatasetReader["PointLcd"]);
							tmcPriOffsetDistance=Convert.ToSingle(mapCatalogueDatasetReader["Distance"])-Convert.ToSingle(eventInstanceReader["tmcPriDistance"]);
						}
					}
					// end finding closest mappoint
					}
					finally
					{
					mapCatalogueDatasetReader.Close();
					Utility.CloseDB(mapCatalogueConn);
					}
					LC.SituationRecord situtionRecord=sp.situation[0].situationRecord[index];
					// The Linear is written only when both distances are present; otherwise the
					// search results are discarded. A null distance converted during the search
					// may already have thrown into the catch.
					if
						(
						eventInstanceReader["tmcPriDistance"]!=System.DBNull.Value
						&& eventInstanceReader["tmcSecDistance"]!=System.DBNull.Value
						)
					{
						// linear based
                        situtionRecord.groupOfLocations = new LC.Linear();
						((LC.Linear)situtionRecord.groupOfLocations).alertCLinear=new LC.AlertCMethod4Linear();
						((LC.Linear)situtionRecord.groupOfLocations).alertCLinear.alertCLocationCountryCode=eventInstanceReader["tmcCid"].ToString();
						((LC.Linear)situtionRecord.groupOfLocations).alertCLinear.alertCLocationTableNumber=eventInstanceReader["tmcTabCd"].ToString();
						((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCDirection=new LC.AlertCDirection();
						// Read as TmcDirection, which SqlDataReader resolves case-insensitively to
						// the tmcDirection column used for the search.
						if(Convert.ToInt32(eventInstanceReader["TmcDirection"])==1)
						{
							((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.positive;
						}
						else if(Convert.ToInt32(eventInstanceReader["TmcDirection"])==-1)
						{
							// negative
							((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.negative;
						}
						else if(Convert.ToInt32(eventInstanceReader["TmcDirection"])==0)
						{
							((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.both;
						}
						else
						{
							((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCDirection.alertCDirectionCoded=LC.AlertCDirectionEnum.unknown;
						}
						(((LC.AlertCMethod4Linear)(situtionRecord.groupOfLocations as LC.Linear).alertCLinear).alertCMethod4PrimaryPointLocation=new LC.AlertCMethod4PrimaryPointLocation()).alertCLocation=new LC.AlertCLocation()
						;
						((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCMethod4PrimaryPointLocation.alertCLocation.specificLocation=tmcPriPointLcd;
						((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCMethod4PrimaryPointLocation.offsetDistance=new LC.OffsetDistance()
						;
						((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCMethod4PrimaryPointLocation.offsetDistance.offsetDistance=tmcPriOffsetDistance.ToString();
						(((LC.AlertCMethod4Linear)(situtionRecord.groupOfLocations as LC.Linear).alertCLinear).alertCMethod4SecondaryPointLocation=new LC.AlertCMethod4SecondaryPointLocation()).alertCLocation=new LC.AlertCLocation()
						;
						((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCMethod4SecondaryPointLocation.alertCLocation.specificLocation=tmcSecPointLcd;
						((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCMethod4SecondaryPointLocation.offsetDistance=new LC.OffsetDistance()
						;
						((LC.AlertCMethod4Linear)((LC.Linear)situtionRecord.groupOfLocations).alertCLinear).alertCMethod4SecondaryPointLocation.offsetDistance.offsetDistance=tmcSecOffsetDistance.ToString();
					}
				}
			}
			catch(Exception e)
			{
				// Only the message is logged, at debug level, and the exception is not rethrown.
				// Any partly assigned groupOfLocations stays on the record.
				Logger.Instance.Debug("Exception in [Datex2Translator][SetTmcLocations]: " + e.Message,null);
			}
		}
	}
}
