/*
 * V5 event location that holds either a geometry or a list of road arcs, with its kind recorded in
 * Type as the numeric value of a LocationType stored as a string. Geometry is typed as object so
 * it can hold whatever was assigned and, after ParseLocations, the IGeometry that
 * GeometrySerializer.TryDeserialize builds from its ToString text. IsValid checks that the type
 * parses and that the matching payload is present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OmniaServer.DataLayer.Events;
using GeoJson;

namespace OmniaServer.DataLayer.V5.Events
{
    public class Location : IEventLocation
    {
        public Location()
        { }

        public Location(IGeometry geometry)
            : this(LocationType.Geometry, geometry, null)
        { }

        public Location(List<ArcProperty> arcs)
            : this(LocationType.Arcs, null, arcs)
        { }

        public Location(LocationType type, IGeometry geometry, List<ArcProperty> arcs)
        {
            // Stores the enum's number rather than its name, so a member with value 1 becomes "1".
            this.Type = ((int)type).ToString();
            this.Geometry = geometry;
            this.Arcs = arcs;
        }

        public string Type { get; set; }

        public object Geometry { get; set; }

        public List<ArcProperty> Arcs { get; set; }

        public double? X { get; set; }

        public double? Y { get; set; }
    }

    public static class LocationTypeExtensions
    {
        internal class MyGeometry : IGeometry
        {
            public string Type { get; set; }
        }

        public static bool TryParseGeometry(this Location value,
            out IGeometry geometry,
            out Exception exception)
        {
            geometry = null;

            if (value?.Geometry == null)
            {
                // A null location and a null geometry both fail here, with an
                // ArgumentNullException placed in exception rather than thrown.
                exception = new ArgumentNullException("Geometry can't be null", nameof(value));
                return false;
            }
            // Works on Geometry's ToString text; the parsed geometry and any error come straight
            // from GeometrySerializer.TryDeserialize.
            return GeometrySerializer.TryDeserialize(value.Geometry.ToString(), out geometry, out exception);
        }

        /// <exception cref="ArgumentNullException"/>
        public static EventCollection ParseLocations(this EventCollection value)
        {
            // Parses every event's location in place and returns the same collection for chaining.
            ParseLocations(value.Events);
            return value;
        }

        /// <exception cref="ArgumentNullException"/>
        public static IEnumerable<Event> ParseLocations(this IEnumerable<Event> value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));

            foreach (var evt in value)
            {
                // Events without a location are skipped.
                if (evt.Location != null)
                    evt.Location.Geometry = evt.Location.TryParseGeometry(out IGeometry geometry, out Exception exception) ? geometry : null;
            }

            return value;
        }

        public static bool IsValid(this Location value, out Exception exception)
        {
            if (value == null)
            {
                exception = new ArgumentNullException(nameof(value));
                return false;
            }

            // An unparseable Type fails first, passing on whatever exception TryParseLocationType
            // set.
            if (!value.TryParseLocationType(out var type, out exception))
                return false;

            // The Arcs type needs at least one arc, and Geometry isn't checked for it.
            if (type == LocationType.Arcs)
            {
                if (value.Arcs == null || !value.Arcs.Any())
                {
                    exception = new ArgumentException("Arcs can't be null or empty for location type arcs", nameof(value));
                    return false;
                }
            }

            // The Geometry type needs a non-null Geometry, but its content isn't parsed here; any
            // other type passes once it parses.
            if (type == LocationType.Geometry && value.Geometry == null)
            {
                exception = new ArgumentException("Geometry can't be null for location type geometry", nameof(value));
                return false;
            }

            return true;
        }
    }
}
