// Stand-in for the maker's GeoJson library imported by the data layer (V5/Events/Location.cs): only the
// members the data layer calls, IGeometry.Type and GeometrySerializer.TryDeserialize. The text is parsed by
// NetTopologySuite's GeoJSON reader; a parsed geometry writes itself back as GeoJSON (ToString
// and Json.NET), so a location parsed once parses again.
using System;
using NetTopologySuite.IO;
using Newtonsoft.Json;

namespace GeoJson
{
    /// <summary>
    /// A GeoJSON geometry; Type is its GeoJSON type name ("Point", "LineString", ...).
    /// </summary>
    public interface IGeometry
    {
        string Type { get; }
    }

    public static class GeometrySerializer
    {
        /// <summary>
        /// Parses a GeoJSON geometry object. On failure geometry is null and exception says why.
        /// </summary>
        public static bool TryDeserialize(string json, out IGeometry geometry, out Exception exception)
        {
            geometry = null;
            exception = null;
            try
            {
                var parsed = new GeoJsonReader().Read<NetTopologySuite.Geometries.Geometry>(json);
                if (parsed == null)
                    throw new ArgumentException("No GeoJSON geometry in the text", nameof(json));
                geometry = new Geometry(parsed);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }
    }

    [JsonConverter(typeof(GeometryConverter))]
    internal class Geometry : IGeometry
    {
        internal readonly NetTopologySuite.Geometries.Geometry Value;

        internal Geometry(NetTopologySuite.Geometries.Geometry value)
        {
            Value = value;
        }

        public string Type => Value.GeometryType;

        public override string ToString() => new GeoJsonWriter().Write(Value);
    }

    internal class GeometryConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(Geometry);

        public override bool CanRead => false;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            => throw new NotSupportedException();

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            => GeoJsonSerializer.Create().Serialize(writer, ((Geometry)value).Value);
    }
}
