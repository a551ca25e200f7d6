/*
 * Location of an equipment item: projection name, latitude, longitude and an optional direction.
 */
namespace Calrara.Server.Models
{
    public class GeoInfo
    {
        public GeoInfo()
        {
        }

        public string Projection { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public int? Direction { get; set; }
    }
}
