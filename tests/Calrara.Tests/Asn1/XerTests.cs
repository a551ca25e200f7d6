using System.Collections.Generic;
using System.IO;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;
using Xunit;

namespace Calrara.Tests.Asn1
{
    public class XerTests
    {
        private class Recorder : Asn1NamedEventHandler
        {
            public readonly List<string> Events = new List<string>();
            public void StartElement(string name, int index) { Events.Add("+" + name); }
            public void EndElement(string name, int index) { Events.Add("-" + name); }
        }

        [Fact]
        public void XerTextReadsBackAndElementEventsReachTheRegisteredHandler()
        {
            DSRC.IntersectionReferenceID id = new DSRC.IntersectionReferenceID();
            id.region = new DSRC.RoadRegulatorID(5);
            id.id = new DSRC.IntersectionID(12);

            Asn1XmlXerEncoder encoder = new Asn1XmlXerEncoder();
            Recorder recorder = new Recorder();
            encoder.Context.EventDispatcher.AddEventHandler(recorder);
            id.Encode(encoder, null);

            string xml = encoder.ToString();
            Assert.Equal("<IntersectionReferenceID>\n  <region>5</region>\n  <id>12</id>\n</IntersectionReferenceID>", xml);
            Assert.Equal(new[] { "+region", "-region", "+id", "-id" }, recorder.Events);
            // No handler is registered by default.
            Asn1XmlXerEncoder plain = new Asn1XmlXerEncoder();
            id.Encode(plain, null);
            Assert.Equal(xml, plain.ToString());

            XmlReader reader = XmlReader.Create(new StringReader(xml));
            reader.MoveToContent();
            DSRC.IntersectionReferenceID back = new DSRC.IntersectionReferenceID();
            back.Decode(reader, false);
            Assert.Equal(5, back.region.mValue);
            Assert.Equal(12, back.id.mValue);
        }
    }
}
