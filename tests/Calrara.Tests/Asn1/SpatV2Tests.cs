/*
 * Exercises two generated SPAT models. The first test builds a SPATV2 SPAT with one intersection
 * holding one movement. It serializes that SPAT to a string with XmlSerializer, deserializes the
 * string, and checks that the message ID, intersection id, revision, moy, status, signal group and
 * event state come back equal. The second test feeds hand-written XER text from one template to
 * the DSRC SPAT decoder twice. With one movement state the text decodes, and with an empty states
 * element the decoder throws Asn1ConsVioException.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Com.Garlabex.Asn1.Runtime;
using Xunit;

namespace Calrara.Tests.Asn1
{
    public class SpatV2Tests
    {
        [Fact]
        public void SpatReadsBackThroughXmlSerializer()
        {
            // The fields ItsMessagesController.GetPredictions reads from a posted SPAT.
            SPATV2.MovementEvent ev = new SPATV2.MovementEvent();
            ev.eventState = SPATV2.MovementPhaseState.protectedMovementAllowed;
            SPATV2.MovementState movement = new SPATV2.MovementState();
            movement.signalGroup = 2;
            movement.statetimespeed = new SPATV2.MovementEventList();
            movement.statetimespeed.MovementEvent = new[] { ev };
            SPATV2.IntersectionState state = new SPATV2.IntersectionState();
            state.id = new SPATV2.IntersectionReferenceID { region = 5, id = 12 };
            state.revision = 3;
            // In SPATV2, moy and status are strings, so they round-trip as text. The status is a
            // 16-character string of 0 and 1 digits.
            state.moy = "1000";
            state.status = "0000000000000100";
            state.states = new SPATV2.MovementList();
            state.states.MovementState = new[] { movement };
            SPATV2.SPAT spat = new SPATV2.SPAT();
            spat.msgID = 19;
            spat.intersections = new SPATV2.IntersectionStateList();
            spat.intersections.IntersectionState = new[] { state };

            // Serializing to a StringWriter and then deserializing from a StringReader over that
            // text makes every asserted value pass through XML and through the serializer's
            // mapping of SPATV2's members.
            XmlSerializer serializer = new XmlSerializer(typeof(SPATV2.SPAT));
            StringWriter xml = new StringWriter();
            serializer.Serialize(xml, spat);
            SPATV2.SPAT back = (SPATV2.SPAT) serializer.Deserialize(new StringReader(xml.ToString()));

            Assert.Equal(19, back.msgID);
            // Assert.Single fails unless the list has exactly one element and then returns it, so
            // the chain below also proves that no extra entries appeared.
            SPATV2.IntersectionState s = Assert.Single(back.intersections.IntersectionState);
            Assert.Equal(12, s.id.id);
            Assert.Equal(3, s.revision);
            Assert.Equal("1000", s.moy);
            Assert.Equal("0000000000000100", s.status);
            SPATV2.MovementState m = Assert.Single(s.states.MovementState);
            Assert.Equal(2, m.signalGroup);
            Assert.Equal(SPATV2.MovementPhaseState.protectedMovementAllowed, Assert.Single(m.statetimespeed.MovementEvent).eventState);
        }

        [Fact]
        public void SpatXmlWithAnEmptyMovementListIsRefusedAsASizeViolation()
        {
            // XER of the generated DSRC SPAT: an intersection whose states list is an empty
            // element breaks MovementList's SIZE(1..255).
            string intersection = "<SPAT><intersections><IntersectionState><id><id>12</id></id><revision>3</revision>"
                + "<status>0000000000000100</status>{0}</IntersectionState></intersections></SPAT>";
            DSRC.SPAT spat = new DSRC.SPAT();
            // Element names follow the ASN.1 names, hyphens included. The enumerated event state
            // is written as an empty element named by its value, as XER does for enumerations.
            spat.DecodeDocument(XmlReader.Create(new StringReader(string.Format(intersection,
                "<states><MovementState><signalGroup>2</signalGroup><state-time-speed><MovementEvent>"
                + "<eventState><protected-Movement-Allowed/></eventState></MovementEvent></state-time-speed>"
                + "</MovementState></states>"))));
            // The good case decodes, with signalGroup read through its mValue. This shows that the
            // template is sound, so the refusal below comes from the empty list alone.
            Assert.Equal(2, Assert.Single(Assert.Single(spat.intersections.elements).states.elements).signalGroup.mValue);

            // An empty states element decodes to zero elements, and the decoder's size check
            // throws instead of returning a SPAT. The message is matched only on the text
            // elements.Length = 0.
            Asn1ConsVioException e = Assert.Throws<Asn1ConsVioException>(() => new DSRC.SPAT().DecodeDocument(
                XmlReader.Create(new StringReader(string.Format(intersection, "<states/>")))));
            Assert.Contains("elements.Length = 0", e.Message);
        }
    }
}
