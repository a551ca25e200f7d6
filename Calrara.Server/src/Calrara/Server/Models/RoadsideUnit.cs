/*
 * Equipment with a free-text roadside unit type.
 */
namespace Calrara.Server.Models
{
    public class RoadsideUnit : Equipment
    {
        public RoadsideUnit()
        {
        }

        public string RoadsideUnitType { get; set; }
    }
}
