/*
 * Holds a sequence of six members (four time values, a confidence code, and a next time) and
 * converts it to and from two encodings: a packed bit form through the PER buffers and an XML form
 * through Asn1XerEncoder and XmlReader. Only minEndTime is required; a null in any other member
 * means that member is absent. Both encodings walk the members in one fixed order (startTime,
 * minEndTime, maxEndTime, likelyTime, confidence, nextTime) and delegate each value to the
 * member's own Encode or Decode. Where the buffer has a context, StartElement and EndElement
 * events are raised on its dispatcher around every present member. The index-based accessors
 * expose that same order for generic traversal.
 */
namespace DSRC {
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

public class TimeChangeDetails : Asn1Seq , Asn1XerDecodeMethod {

	/// <summary>
	/// Null means absent; every member except minEndTime may be null when encoding.
	/// </summary>
	public TimeMark startTime;
	public TimeMark minEndTime;
	public TimeMark maxEndTime;
	public TimeMark likelyTime;
	public TimeIntervalConfidence confidence;
	public TimeMark nextTime;


	public String AsnTypeName {
		get {
			return "TimeChangeDetails";
		}
	}

	/// <summary>
	/// Passes _DSRCValues._rtkey to _SetKey2 once, when the type is first used.
	/// </summary>
	static TimeChangeDetails()
	{
		_SetKey2(_DSRCValues._rtkey);
	}

	/// <summary>
	/// Leaves every member null, so minEndTime must be assigned before Encode, or the PER Encode
	/// throws Asn1MissingRequiredException.
	/// </summary>
	public TimeChangeDetails(){
		Init();
	}

	public TimeChangeDetails(
		TimeMark startTime_,
		TimeMark minEndTime_,
		TimeMark maxEndTime_,
		TimeMark likelyTime_,
		TimeIntervalConfidence confidence_,
		TimeMark nextTime_) 
	{
		startTime = startTime_;
		minEndTime = minEndTime_;
		maxEndTime = maxEndTime_;
		likelyTime = likelyTime_;
		confidence = confidence_;
		nextTime = nextTime_;
	}

	/// <summary>
	/// Sets only the required member; the five optional members stay null and are therefore omitted
	/// when encoded.
	/// </summary>
	public TimeChangeDetails(
		TimeMark minEndTime_) 
	{
		minEndTime = minEndTime_;
	}


	/// <summary>
	/// Makes all six members present by wrapping each raw number in its member type. No range check
	/// happens here; a value such as 40000 for a TimeMark is rejected only when it is encoded.
	/// </summary>
	public TimeChangeDetails(
		long startTime_,
		long minEndTime_,
		long maxEndTime_,
		long likelyTime_,
		long confidence_,
		long nextTime_) 
	{
		startTime = new TimeMark(startTime_);
		minEndTime = new TimeMark(minEndTime_);
		maxEndTime = new TimeMark(maxEndTime_);
		likelyTime = new TimeMark(likelyTime_);
		confidence = new TimeIntervalConfidence(confidence_);
		nextTime = new TimeMark(nextTime_);
	}

	public TimeChangeDetails(
		long minEndTime_) 
	{
		minEndTime = new TimeMark(minEndTime_);
	}


	/// <summary>
	/// Both Decode methods call this first, so a reused instance keeps no member from an earlier
	/// decode.
	/// </summary>
	public void Init()
	{
		startTime = null;
		minEndTime = null;
		maxEndTime = null;
		likelyTime = null;
		confidence = null;
		nextTime = null;
	}

	/// <summary>
	/// Indices 0..5 follow the declared member order; GetElementValue and GetElementName return
	/// null for any other index.
	/// </summary>
	public override int GetElementCount() { return 6; }

	public override Object GetElementValue(int index) {
		switch(index) {
			case 0: return startTime;
			case 1: return minEndTime;
			case 2: return maxEndTime;
			case 3: return likelyTime;
			case 4: return confidence;
			case 5: return nextTime;
			default: return null;
		}
	}

	public override String GetElementName(int index) {
		switch(index) {
			case 0: return "startTime";
			case 1: return "minEndTime";
			case 2: return "maxEndTime";
			case 3: return "likelyTime";
			case 4: return "confidence";
			case 5: return "nextTime";
			default: return null;
		}
	}

	/// <summary>
	/// Reads a five-bit presence preamble, then the present values in declared order; minEndTime
	/// has no bit because it is always read. Example: bits 1,0,0,1,0 mean startTime, minEndTime and
	/// confidence follow in that order, and maxEndTime, likelyTime and nextTime stay null.
	/// </summary>
	public override void Decode(Asn1PerDecodeBuffer buffer) {
		Init();
		// These reads must stay in the same order as the bits written by the PER Encode, or every
		// later member would be misassigned.
		bool startTimePresent = buffer.DecodeBit("startTimePresent");
		bool maxEndTimePresent = buffer.DecodeBit("maxEndTimePresent");
		bool likelyTimePresent = buffer.DecodeBit("likelyTimePresent");
		bool confidencePresent = buffer.DecodeBit("confidencePresent");
		bool nextTimePresent = buffer.DecodeBit("nextTimePresent");

		if (startTimePresent) {
            buffer.Context.EventDispatcher.StartElement("startTime", -1);
			startTime = new TimeMark();

			startTime.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("startTime", -1);
		}
		else {
			startTime = null;
		}

        // Read unconditionally, since it carries no presence bit.
        buffer.Context.EventDispatcher.StartElement("minEndTime", -1);
		minEndTime = new TimeMark();

		minEndTime.Decode(buffer);
        buffer.Context.EventDispatcher.EndElement("minEndTime", -1);

		if (maxEndTimePresent) {
            buffer.Context.EventDispatcher.StartElement("maxEndTime", -1);
			maxEndTime = new TimeMark();

			maxEndTime.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("maxEndTime", -1);
		}
		else {
			maxEndTime = null;
		}

		if (likelyTimePresent) {
            buffer.Context.EventDispatcher.StartElement("likelyTime", -1);
			likelyTime = new TimeMark();

			likelyTime.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("likelyTime", -1);
		}
		else {
			likelyTime = null;
		}

		if (confidencePresent) {
            buffer.Context.EventDispatcher.StartElement("confidence", -1);
			confidence = new TimeIntervalConfidence();

			confidence.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("confidence", -1);
		}
		else {
			confidence = null;
		}

		if (nextTimePresent) {
            buffer.Context.EventDispatcher.StartElement("nextTime", -1);
			nextTime = new TimeMark();

			nextTime.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("nextTime", -1);
		}
		else {
			nextTime = null;
		}
	}

	/// <summary>
	/// Writes the preamble from null tests in the order Decode reads it, then each present member
	/// in declared order.
	/// </summary>
	public override void Encode(Asn1PerEncodeBuffer buffer) {
		buffer.EncodeBit(startTime != null, null);
		buffer.EncodeBit(maxEndTime != null, null);
		buffer.EncodeBit(likelyTime != null, null);
		buffer.EncodeBit(confidence != null, null);
		buffer.EncodeBit(nextTime != null, null);

   if (startTime != null) {
       buffer.Context.EventDispatcher.StartElement("startTime", -1);
       startTime.Encode(buffer);
       buffer.Context.EventDispatcher.EndElement("startTime", -1);
   }
   // A null minEndTime throws Asn1MissingRequiredException, but only after the preamble and any
   // startTime have already gone into the buffer.
   if (minEndTime != null) {
       buffer.Context.EventDispatcher.StartElement("minEndTime", -1);
       minEndTime.Encode(buffer);
       buffer.Context.EventDispatcher.EndElement("minEndTime", -1);
   }
   else throw new Asn1MissingRequiredException("minEndTime");
   if (maxEndTime != null) {
       buffer.Context.EventDispatcher.StartElement("maxEndTime", -1);
       maxEndTime.Encode(buffer);
       buffer.Context.EventDispatcher.EndElement("maxEndTime", -1);
   }
   if (likelyTime != null) {
       buffer.Context.EventDispatcher.StartElement("likelyTime", -1);
       likelyTime.Encode(buffer);
       buffer.Context.EventDispatcher.EndElement("likelyTime", -1);
   }
   if (confidence != null) {
       buffer.Context.EventDispatcher.StartElement("confidence", -1);
       confidence.Encode(buffer);
       buffer.Context.EventDispatcher.EndElement("confidence", -1);
   }
   if (nextTime != null) {
       buffer.Context.EventDispatcher.StartElement("nextTime", -1);
       nextTime.Encode(buffer);
       buffer.Context.EventDispatcher.EndElement("nextTime", -1);
   }

	}

	/// <summary>
	/// Advances to the first node, which must be a start tag, then decodes it as a standalone
	/// element with asGroup false.
	/// </summary>
	public void DecodeDocument(XmlReader reader)
					 {			reader.Read();
		if (!reader.IsStartElement()) {
			throw new Asn1Exception("start tag expected");
		}
		Decode(reader, false);
	}

	/// <summary>
	/// With asGroup false, the reader sits on the enclosing element and this method consumes it
	/// through its end tag. With asGroup true, the reader is already on the first child and the
	/// enclosing end tag is left to the caller. Children must come in declared order, because each
	/// optional name is checked only once.
	/// </summary>
	public void Decode(XmlReader reader, bool asGroup)
					 {		Init();

		// An empty wrapper cannot hold the required minEndTime, so it is rejected as missing that
		// member.
		if (!asGroup && reader.IsEmptyElement) {
			throw new Asn1MissingRequiredException("minEndTime");
		}

		String elemName = null;
		if (!asGroup) {
			reader.Read();
			reader.MoveToContent();
			if (reader.NodeType != XmlNodeType.Element &&
				   reader.NodeType != XmlNodeType.EndElement) {
				   throw new XmlException("tag expected");
			}
		}
		// startTime is the only member allowed before minEndTime; elemName is refreshed after it
		// so that the next check sees the following child.
		if (reader.NodeType == XmlNodeType.Element) {
			elemName = reader.LocalName;
			if (elemName.Equals("startTime")) {
				startTime = new TimeMark();
				startTime.Decode(reader, false);
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element &&
					   reader.NodeType != XmlNodeType.EndElement) {
					throw new XmlException("tag expected");
				}
				if (reader.NodeType == XmlNodeType.Element) {
				 elemName = reader.LocalName;
				}
			}
		}
		// Any other element here is rejected as unexpected, and reaching the end tag here means
		// the required member is missing.
		if (reader.NodeType == XmlNodeType.Element) {
			if (elemName.Equals("minEndTime")) {

					minEndTime = new TimeMark();
					minEndTime.Decode(reader, false);
					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element &&
						   reader.NodeType != XmlNodeType.EndElement) {
						throw new XmlException("tag expected");
					}
			}
			else {
				throw new Asn1XmlUnexpElemExc(elemName);
			}
		}
		else {
			throw new Asn1MissingRequiredException("minEndTime");
		}
		// The four optional trailing members are each tried once, in order, with elemName updated
		// after each match. Example: children maxEndTime then confidence match the first and third
		// checks, and likelyTime and nextTime stay null. If a match is followed by the end tag,
		// elemName keeps the matched name and no later check matches.
		if (reader.NodeType == XmlNodeType.Element) {
			elemName = reader.LocalName;
			if (elemName.Equals("maxEndTime")) {
				maxEndTime = new TimeMark();
				maxEndTime.Decode(reader, false);
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element &&
					   reader.NodeType != XmlNodeType.EndElement) {
					throw new XmlException("tag expected");
				}
				if (reader.NodeType == XmlNodeType.Element) {
				     elemName = reader.LocalName;
				}
			}	
			if (elemName.Equals("likelyTime")) {
				likelyTime = new TimeMark();
				likelyTime.Decode(reader, false);
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element &&
					   reader.NodeType != XmlNodeType.EndElement) {
					throw new XmlException("tag expected");
				}
				if (reader.NodeType == XmlNodeType.Element) {
				     elemName = reader.LocalName;
				}
			}	
			if (elemName.Equals("confidence")) {
				confidence = new TimeIntervalConfidence();
				confidence.Decode(reader, false);
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element &&
					   reader.NodeType != XmlNodeType.EndElement) {
					throw new XmlException("tag expected");
				}
				if (reader.NodeType == XmlNodeType.Element) {
				     elemName = reader.LocalName;
				}
			}	
			if (elemName.Equals("nextTime")) {
				nextTime = new TimeMark();
				nextTime.Decode(reader, false);
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element &&
					   reader.NodeType != XmlNodeType.EndElement) {
					throw new XmlException("tag expected");
				}
				if (reader.NodeType == XmlNodeType.Element) {
				     elemName = reader.LocalName;
				}
			}	
		}	if (!asGroup) {
			// A child still on the reader here was unknown or out of order (for example likelyTime
			// before maxEndTime) and is reported as unexpected. Otherwise, Read steps past the
			// enclosing end tag.
			if(reader.NodeType == XmlNodeType.Element) {
				throw new Asn1XmlUnexpElemExc(reader.LocalName);
			}
			reader.Read();
		}
	}

	/// <summary>
	/// Writes a wrapper named elemName (TimeChangeDetails when null) with each present member as a
	/// child named after that member, in declared order. IncrLevel and DecrLevel bracket the
	/// children.
	/// </summary>
	public override void Encode(Asn1XerEncoder buffer, String elemName) {
		if (elemName == null) {
		    elemName = "TimeChangeDetails";
		}
		buffer.EncodeStartElement(elemName);
		buffer.IncrLevel();



		if (startTime != null) {
			buffer.Context.EventDispatcher.StartElement("startTime", -1);
			startTime.Encode(buffer, "startTime");
			buffer.Context.EventDispatcher.EndElement("startTime", -1);
		}
		// minEndTime is the required member and is written without a presence test.
		buffer.Context.EventDispatcher.StartElement("minEndTime", -1);
		minEndTime.Encode(buffer, "minEndTime");
		buffer.Context.EventDispatcher.EndElement("minEndTime", -1);
		if (maxEndTime != null) {
			buffer.Context.EventDispatcher.StartElement("maxEndTime", -1);
			maxEndTime.Encode(buffer, "maxEndTime");
			buffer.Context.EventDispatcher.EndElement("maxEndTime", -1);
		}
		if (likelyTime != null) {
			buffer.Context.EventDispatcher.StartElement("likelyTime", -1);
			likelyTime.Encode(buffer, "likelyTime");
			buffer.Context.EventDispatcher.EndElement("likelyTime", -1);
		}
		if (confidence != null) {
			buffer.Context.EventDispatcher.StartElement("confidence", -1);
			confidence.Encode(buffer, "confidence");
			buffer.Context.EventDispatcher.EndElement("confidence", -1);
		}
		if (nextTime != null) {
			buffer.Context.EventDispatcher.StartElement("nextTime", -1);
			nextTime.Encode(buffer, "nextTime");
			buffer.Context.EventDispatcher.EndElement("nextTime", -1);
		}
		buffer.DecrLevel();
		buffer.EncodeEndElement(elemName);
	}
}
} //namespace DSRC
;
