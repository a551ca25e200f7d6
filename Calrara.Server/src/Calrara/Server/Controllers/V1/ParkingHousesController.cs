using System;
using System.Data;
using System.Linq;
using System.Web.Http;
using Calrara.Server.Services;
using System.Net.Http;
using Swashbuckle.Swagger.Annotations;

namespace Calrara.Server.Controllers.V1
{
	/// <summary>
	/// Controller for ParkingHouse resource supporting HTTP GET and HTTP POST
	/// methods.
	/// <para/>URL is http://IP-Address:82/api/v1/parkinghouse
	/// </summary>
	public class ParkingHousesController : ApiController
	{
		private OmniaWebAPIService m_service;

		/// <summary>
		/// Constructor. Constructs the object.
		/// </summary>
		public ParkingHousesController(OmniaWebAPIService service)
		{
			m_service = service;
		}

        /// <summary>
        /// Get data about the ParkingHouse.
        /// <para/>Token is optional.
        /// </summary>
        /// <param name="token">Optional user token is required if security is activated.</param>
        /// <returns>All ParkingHouse instances with their mutable data.</returns>
        [ActionName("index")]
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		[System.Web.Http.HttpGet]
		public ParkingHouseContainer GetData(string token)
		{
			return (ParkingHouseContainer)Common.GetEquipments<ParkingHouseContainer>("parkinghouse", token, Url, true);
		}
		
		/// <summary>
		/// Get data about a specific ParkingHouse.
		/// <para/>Token is optional.
		/// </summary>
		/// <param name="guid">Unique identifier of the target ParkingHouse.</param>
		/// <param name="token">Optional user token is required if security is activated.</param>
		/// <returns>A specific ParkingHouse instance with its mutable data.</returns>
		[ActionName("index")]
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		[System.Web.Http.HttpGet]
		public ParkingHouse GetEquipment(Guid guid, string token)
		{
			if (guid != Guid.Empty)
			{
				var id = Common.GetEquipmentID(guid, "parkinghouse");
				if (id != -1)
				{
					return (ParkingHouse)Common.GetEquipments<ParkingHouse>("parkinghouse", token, Url, false, id);
				}
			}

			var httpResponseMessage = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);
			throw new HttpResponseException(httpResponseMessage);
		}

		/// <summary>
		/// Get Status data about a specific ParkingHouse.
		/// <para/>Token is optional.
		/// </summary>
		/// <param name="guid">Unique identifier of the target ParkingHouse.</param>
		/// <param name="token">Optional user token is required if security is activated.</param>
		/// <returns>Status data about a specific ParkingHouse.</returns>
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		[System.Web.Http.HttpGet]
		public Status Status(Guid guid, string token)
		{
			if (guid != Guid.Empty)
			{
				var id = Common.GetEquipmentID(guid, "parkinghouse");
				if (id != -1)
				{
					return Common.GetStatus(id, "parkinghouse");
				}
			}

			var httpResponseMessage = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);
			throw new HttpResponseException(httpResponseMessage);

		}

		/// <summary>
		/// Update the status of the device.
		/// </summary>
		/// <param name="guid">Unique identifier of the target ParkingHouse.</param>
		/// <param name="token">Optional user token is required if security is activated.</param>
		[ActionName("status")]
		[System.Web.Http.HttpPost]
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		public HttpResponseMessage PostStatus(Guid guid, string token, Status status)
		{
			return Common.PostStatus(status, guid, "parkinghouse", Request, m_service);
		}

		/// <summary>
		/// Get the measurements associated with a specified ParkingHouse.
		/// </summary>
		/// <param name="guid">Unique identifier of the target ParkingHouse.</param>
		/// <param name="token">Optional user token is required if security is activated.</param>
		/// <param name="fromDate">The initial date-time for the period in question</param>
		/// <param name="toDate">The final date-time for the period in question</param>
		/// <returns>A Measurement containing a list of all Measure elements for the target device and time period.</returns>
		[ActionName("measures")]
		[System.Web.Http.HttpGet]
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		public Measurement GetMeasurement(Guid guid, string token, DateTime fromDate, DateTime toDate)
		{
			if (guid != Guid.Empty)
			{
				var id = Common.GetEquipmentID(guid, "parkinghouse");
				if (id != -1)
				{
					return Common.GetMeasurement(guid, "parkinghouse", fromDate, toDate, id);
				}
			}

			var httpResponseMessage = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);
			throw new HttpResponseException(httpResponseMessage);
		}

		/// <summary>
		/// Add a measurement to the ParkingHouse.
		/// </summary>
		/// <param name="guid">Unique identifier of the target ParkingHouse.</param>
		[ActionName("measures")]
		[System.Web.Http.HttpPost]
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		public HttpResponseMessage PostMeasurement(string token, Guid guid, Measurement tdata)
		{
			return Common.PostMeasurement(tdata, guid, "parkinghouse", Request, m_service);
		}

		/// <summary>
		/// Get a list of the supported measurements for the ParkingHouse.
		/// <para/>Token is optional.
		/// </summary>
		/// <param name="token">Optional user token is required if security is activated.</param>
		/// <param name="guid">Unique identifier of the target ParkingHouse.</param>
		/// <returns>A list of measurement types supported by the ParkingHouse.</returns>
		[System.Web.Http.HttpGet]
		public SupportedMeasuresContainer SupportedMeasures(Guid guid, string token)
		{
			var result = new SupportedMeasuresContainer();

			OmniaDatabaseLink link = new OmniaDatabaseLink();
			link.CommandType = CommandType.Text;

			int parkingHouseResolution = 0;

			string query = string.Format(@"select TimeResolution from ParkingHouses P inner join TM_ParkingHouseParameters EP on P.ParkingHouseID = EP.ParkingHouseID  Where Guid = '{0}'", guid);


			using (DataTable ph = link.ExecuteQuery(query))
			{
				if (ph != null && ph.Rows.Count > 0)
				{
					parkingHouseResolution = (int)ph.Rows[0]["TimeResolution"];

					
					query = @"
                        SELECT EM.Name, EM.MeasurementUnit
                        FROM ParkingHouseMeasurements EM, TM_ParkingHouseMeasurements M, ParkingHouses ES
                        WHERE M.ParkingHouseID = Es.ParkingHouseID AND M.ParkingHouseMeasurementID = EM.ParkingHouseMeasurementID AND ES.GUID = '" + guid + @"' 
                        GROUP BY EM.Name, EM.MeasurementUnit
                    ";

					using (DataTable dt = link.ExecuteQuery(query))
					{
						if (dt != null)
						{
							foreach (DataRow row in dt.Rows)
							{
								result.Add(new SupportedMeasure { MeasureType = row["Name"].ToString(), UnitOfMeasure = row["MeasurementUnit"].ToString(), AggregationPeriod = parkingHouseResolution });
							}
						}
					}
				}
			}

			return result;
		}


        /// <summary>
        /// Get a list of the supported measurements for the ParkingHouses.
        /// <para/>Token is optional.
        /// </summary>
        /// <param name="token">Optional user token is required if security is activated.</param>
        /// <returns>A list of measurement types supported by the ParkingHouses.</returns>
        [SwaggerOperation(Tags = new[] { "ParkingHouses" })]
        [ActionName("SupportedMeasures")]
        [System.Web.Http.HttpGet]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public SupportedMeasuresContainer SupportedMeasures(string token)
        {
            try
            {
                var result = new SupportedMeasuresContainer();

                OmniaDatabaseLink link = new OmniaDatabaseLink();
                link.CommandType = CommandType.Text;

                int parkingHouseResolution = 60;

                string query = @"SELECT DISTINCT Name, MeasurementUnit FROM ParkingHouseMeasurements WHERE Deleted = 0";

                using (DataTable dt = link.ExecuteQuery(query))
                {
                    if (dt != null)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            result.Add(new SupportedMeasure
                            {
                                MeasureType = row["Name"].ToString(),
                                UnitOfMeasure = row["MeasurementUnit"].ToString(),
                                AggregationPeriod = parkingHouseResolution
                            });
                        }

                    }
                }
                return result;

            }
            catch (Exception)
            {

                return new SupportedMeasuresContainer();
            }


        }
    }
}
