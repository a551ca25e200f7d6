/*
 * Deserialises an event collection from JSON with Json.NET and parses the geometries of its
 * locations. It checks how each event's location, uuid and active flag come out. A second test
 * checks which Location values count as valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeoJson;
using Newtonsoft.Json;
using OmniaServer.DataLayer.V5.Events;
using Xunit;

namespace Calrara.Tests.Interop
{
    public class DataLayerEventParsingTests
    {
        /// <summary>
        /// Three events: one with a Point geometry and a Uuid parameter, one whose geometry type
        /// "Nowhere" is not GeoJSON, and one with no location.
        /// </summary>
        const string Json = @"{ ""Events"": [
            { ""EventCode"": ""E1"", ""Status"": { ""Id"": ""A"" }, ""Parameters"": [ { ""Key"": ""Uuid"", ""Value"": ""u-1"" } ],
              ""Location"": { ""Type"": ""0"", ""Geometry"": { ""type"": ""Point"", ""coordinates"": [ 9.19, 45.46 ] } } },
            { ""EventCode"": ""E2"", ""Status"": { ""Id"": ""C"" },
              ""Location"": { ""Type"": ""0"", ""Geometry"": { ""type"": ""Nowhere"" } } },
            { ""EventCode"": ""E3"", ""Status"": { ""Id"": ""A"" } } ] }";

        [Fact]
        public void EventsReadFromJsonGetTheirGeometriesParsed()
        {
            // ParseLocations returns the collection, so its Events can be read in the same
            // expression.
            var events = JsonConvert.DeserializeObject<EventCollection>(Json).ParseLocations().Events;

            Assert.Equal(new[] { "E1", "E2", "E3" }, events.Select(e => e.EventCode));
            Assert.Equal("Point", Assert.IsAssignableFrom<IGeometry>(events[0].Location.Geometry).Type);
            Assert.Null(events[1].Location.Geometry);   // not a geometry: dropped
            Assert.Null(events[2].Location);            // no location: skipped
            Assert.Equal("u-1", events[0].Uuid);
            Assert.Null(events[1].Uuid);
            // Status Id "A" makes an event active; "C" does not.
            Assert.True(events[0].IsActive);
            Assert.False(events[1].IsActive);

            // A parsed geometry parses again (it goes back to text as GeoJSON).
            Assert.True(events[0].Location.TryParseGeometry(out IGeometry again, out Exception error), error?.Message);
            Assert.Equal("Point", again.Type);
        }

        [Fact]
        public void LocationTypeAndValidity()
        {
            // A location built from arcs gets the Arcs type without any Type text being set.
            Assert.True(new Location(new List<ArcProperty> { new ArcProperty("a1") }).TryParseLocationType(out LocationType type, out _));
            Assert.Equal(LocationType.Arcs, type);

            Exception error;
            Assert.True(new Location(new List<ArcProperty> { new ArcProperty("a1") }).IsValid(out error));
            Assert.False(new Location(new List<ArcProperty>()).IsValid(out error));
            Assert.IsType<ArgumentException>(error);
            Assert.False(new Location { Type = "0" }.IsValid(out error));
            Assert.IsType<ArgumentException>(error);
            Assert.False(new Location { Type = "7" }.IsValid(out error));
            Assert.IsType<ArgumentException>(error);
            Assert.False(new Location().IsValid(out error));
            Assert.IsType<ArgumentNullException>(error);
            // IsValid answers false on a null reference instead of throwing, which it can do only
            // as an extension method.
            Assert.False(((Location)null).IsValid(out error));
            Assert.False(new Location { Type = "0" }.TryParseGeometry(out IGeometry none, out error));
            Assert.IsType<ArgumentNullException>(error);
        }
    }
}
