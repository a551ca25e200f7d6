using System;

namespace OmniaServer.DataLayer.V5.Events
{
    /// <summary>
    /// How an event's location is given; Location.Type holds the number as text.
    /// </summary>
    public enum LocationType
    {
        Geometry,
        Arcs
    }

    public static class LocationTypeParser
    {
        /// <summary>
        /// Reads Location.Type, the number of a LocationType as text (a name is accepted too);
        /// anything else fails with the reason in <paramref name="exception"/>.
        /// </summary>
        public static bool TryParseLocationType(this Location value, out LocationType type, out Exception exception)
        {
            type = default(LocationType);
            exception = null;
            if (value?.Type == null)
            {
                exception = new ArgumentNullException(nameof(value), "Location type can't be null");
                return false;
            }
            if (!Enum.TryParse(value.Type.Trim(), true, out type) || !Enum.IsDefined(typeof(LocationType), type))
            {
                exception = new ArgumentException("Unknown location type " + value.Type, nameof(value));
                type = default(LocationType);
                return false;
            }
            return true;
        }
    }
}
