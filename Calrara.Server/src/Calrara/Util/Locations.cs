/*
 * Returns the distance between two latitude/longitude points in whole meters, via GeoCoordinate;
 * the int cast drops the fraction.
 */
using System.Linq;

namespace Calrara.Util
{
    public class Locations
    {
        public static int GetDistance(double fromLat, double fromLon, double toLat, double toLon)
        {
            var from = new System.Device.Location.GeoCoordinate(fromLat, fromLon);
            var to = new System.Device.Location.GeoCoordinate(toLat, toLon);

            return (int)from.GetDistanceTo(to);
            
            
        }
    }
}
