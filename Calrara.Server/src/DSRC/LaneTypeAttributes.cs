/*
 * Defines a CHOICE of eight lane-attribute alternatives plus an extension slot, with PER and XML
 * (XER) codecs, and LaneWidth, an integer held within 0..32767. LaneTypeAttributes keeps the
 * chosen alternative number in choiceID and its value in element. The typed Set_ methods and the
 * XML decoder store them through SetElement, while PER Decode assigns them directly for root
 * alternatives. ElemName maps the number to the XML element name used on both XML paths. In PER an
 * extension bit chooses between the root alternatives, numbered 1..8 and sent as index 0..7, and
 * an opaque extension whose number is kept in _decodedExtIndex so that it can be written back.
 * LaneWidth follows the integer pattern: the base class handles the PER bounds, and the type
 * checks them itself in XML.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;


namespace DSRC {
    ///<remarks>
    /// ASN1 Definition:
    /// <code><font color="#008000">--
    /// </font></code>
    /// <code><font color="#008000">
    /// </font></code>
    /// <code><font color="#008000">-- </font></code><a href="DSRC.asn1.h.txt#LaneTypeAttributes:"><code><font color="#008000">LaneTypeAttributes</font></code></a><code><font color="#008000">
    /// </font></code>
    /// <code><font color="#008000">-- </font></code><a href="DSRC.asn1.h.txt#LaneTypeAttributes:"><code><font color="#008000">
    /// This DF is used to communicate the lane type, based on the active lane information. Only one of the 8 lane attribute types will be utilized.
    /// </font></code>
    /// <code><font color="#0000FF">LaneTypeAttributes</font></code><code> </font></code><code><font color="#000080">::=</font></code><code> </font></code><code><font color="#0000FF">CHOICE</font></code><code> </font></code><code><font color="#000080">{</font></code><code>
    ///    </font></code><code><font color="#980f15">vehicle</font></code><code>              </font></code><code><font color="#000080">[</font></code><code><font color="#800000">APPLICATION</font></code><code> </font></code><code><font color="#000000">1</font></code><code><font color="#000080">]</font></code><code> </font></code><code><font color="#800000">LaneAttributes-Vehicle</font></code><code>,
    ///    </font></code><code><font color="#980f15">crosswalk</font></code><code>            </font></code><code><font color="#000080">[</font></code><code><font color="#800000">APPLICATION</font></code><code> </font></code><code><font color="#000000">2</font></code><code><font color="#000080">]</font></code><code> </font></code><code><font color="#800000">LaneAttributes-Crosswalk</font></code><code>,
    ///    </font></code><code><font color="#980f15">bikeLane</font></code><code>              </font></code><code><font color="#000080">[</font></code><code><font color="#800000">APPLICATION</font></code><code> </font></code><code><font color="#000000">3</font></code><code><font color="#000080">]</font></code><code> </font></code><code><font color="#800000">LaneAttributes-Bike</font></code><code>,
    ///    </font></code><code><font color="#980f15">sidewalk</font></code><code>              </font></code><code><font color="#000080">[</font></code><code><font color="#800000">APPLICATION</font></code><code> </font></code><code><font color="#000000">4</font></code><code><font color="#000080">]</font></code><code> </font></code><code><font color="#800000">LaneAttributes-Sidewalk</font></code><code>,
    ///    </font></code><code><font color="#980f15">median</font></code><code>                </font></code><code><font color="#000080">[</font></code><code><font color="#800000">APPLICATION</font></code><code> </font></code><code><font color="#000000">5</font></code><code><font color="#000080">]</font></code><code> </font></code><code><font color="#800000">LaneAttributes-Barrier</font></code><code>,
    ///    </font></code><code><font color="#980f15">striping</font></code><code>              </font></code><code><font color="#000080">[</font></code><code><font color="#800000">APPLICATION</font></code><code> </font></code><code><font color="#000000">6</font></code><code><font color="#000080">]</font></code><code> </font></code><code><font color="#800000">LaneAttributes-Striping</font></code><code>,
    ///    </font></code><code><font color="#980f15">trackedVehicle</font></code><code>         </font></code><code><font color="#000080">[</font></code><code><font color="#800000">APPLICATION</font></code><code> </font></code><code><font color="#000000">7</font></code><code><font color="#000080">]</font></code><code> </font></code><code><font color="#800000">LaneAttributes-TrackedVehicle</font></code><code>,
    ///    </font></code><code><font color="#980f15">parking</font></code><code>              </font></code><code><font color="#000080">[</font></code><code><font color="#800000">APPLICATION</font></code><code> </font></code><code><font color="#000000">8</font></code><code><font color="#000080">]</font></code><code> </font></code><code><font color="#800000">LaneAttributes-Parking</font></code><code>,
    ///    </font></code><code><font color="#980f15">...</font></code><code>
    /// </font></code><code>  </font></code><code><font color="#000080">}</font></code><code>
    /// </font></code>
    /// </remarks>
    public class LaneTypeAttributes : Asn1Choice, Asn1XerDecodeMethod {
        /** Alternative value in LaneTypeAttributes for choice vehicle. */
        public const byte _VEHICLE = 1;
        /** Alternative value in LaneTypeAttributes for choice crosswalk. */
        public const byte _CROSSWALK = 2;
        /** Alternative value in LaneTypeAttributes for choice bikeLane. */
        public const byte _BIKELANE = 3;
        /** Alternative value in LaneTypeAttributes for choice sidewalk. */
        public const byte _SIDEWALK = 4;
        /** Alternative value in LaneTypeAttributes for choice median. */
        public const byte _MEDIAN = 5;
        /** Alternative value in LaneTypeAttributes for choice striping. */
        public const byte _STRIPING = 6;
        /** Alternative value in LaneTypeAttributes for choice trackedVehicle. */
        public const byte _TRACKEDVEHICLE = 7;
        /** Alternative value in LaneTypeAttributes for choice parking. */
        public const byte _PARKING = 8;
        /** Alternative value in LaneTypeAttributes for choice ... */
        public const byte _EXTELEM1 = 9;

        /// <summary>
        /// Holds the extension number read by PER Decode. Encode adds it to choiceID - _EXTELEM1,
        /// so a value with choiceID _EXTELEM1 goes out under the number it came in with. The field
        /// stays 0 on values not decoded from PER, so such an extension is written as option 0.
        /// </summary>
        private int _decodedExtIndex = 0;

        // End of choice alternative tags

        public string AsnTypeName { get { return "LaneTypeAttributes"; } }

        static LaneTypeAttributes() {
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        /// <summary>
        /// No alternative is chosen until a Set_ method, SetElement or a Decode call runs.
        /// </summary>
        public LaneTypeAttributes() {
        }

        /** Creates a LaneTypeAttributes from a choice alternative and value. */
        /// <param name="choiceId_">
        /// Alternative identifier.<para>
        /// </para>
        /// </param>
        /// <param name="element_">
        /// Choice alternative element value. must be suitable per alternative's ASN.1 type.<para>
        /// 
        /// </para>
        /// </param>
        public LaneTypeAttributes(byte choiceId_, Asn1Type element_) {
            // element_ must be the class for choiceId_, because Encode casts element according to
            // choiceID. A mismatch such as _MEDIAN with a LaneAttributes_Bike throws
            // InvalidCastException there.
            SetElement(choiceId_, element_);
        }

        public override String ElemName {
            get {
                // Extension values report "...", and any number outside 1..9 reports UNDEFINED.
                switch (choiceID) {
                case _VEHICLE: 	                        // 'vehicle'
                    return "vehicle";
                case _CROSSWALK: 	                    // 'crosswalk'
                    return "crosswalk";
                case _BIKELANE: 	                    // 'bikeLane'
                    return "bikeLane";
                case _SIDEWALK: 	                    // 'sidewalk'
                    return "sidewalk";
                case _MEDIAN: 	                        // 'median'
                    return "median";
                case _STRIPING: 	                    // 'striping'
                    return "striping";
                case _TRACKEDVEHICLE: 	                // 'trackedVehicle'
                    return "trackedVehicle";
                case _PARKING: 	                        // 'parking'
                    return "parking";
                case _EXTELEM1: 	                    // '...'
                    return "...";
                default:
                    return "UNDEFINED";
                }
            }
        }

        /// <summary>
        /// Set method for 'vehicle'.
        /// </summary>
        /// <param name="value">
        /// The value to set.<para>
        /// </para>
        /// </param>
        public void Set_vehicle(LaneAttributes_Vehicle value) {
            // Each typed setter pairs its alternative constant with the matching class, which
            // keeps choiceID and element consistent for the casts in Encode.
            SetElement(_VEHICLE, (value));
        }

        /// <summary>
        /// Set method for 'crosswalk'.
        /// </summary>
        /// <param name="value">
        /// The value to set.<para>
        /// </para>
        /// </param>
        public void Set_crosswalk(LaneAttributes_Crosswalk value) {
            SetElement(_CROSSWALK, (value));
        }

        /// <summary>
        /// Set method for 'bikeLane'.
        /// </summary>
        /// <param name="value">
        /// The value to set.<para>
        /// </para>
        /// </param>
        public void Set_bikeLane(LaneAttributes_Bike value) {
            SetElement(_BIKELANE, (value));
        }

        /// <summary>
        /// Set method for 'sidewalk'.
        /// </summary>
        /// <param name="value">
        /// The value to set.<para>
        /// </para>
        /// </param>
        public void Set_sidewalk(LaneAttributes_Sidewalk value) {
            SetElement(_SIDEWALK, (value));
        }

        /// <summary>
        /// Set method for 'median'.
        /// </summary>
        /// <param name="value">
        /// The value to set.<para>
        /// </para>
        /// </param>
        public void Set_median(LaneAttributes_Barrier value) {
            SetElement(_MEDIAN, (value));
        }

        /// <summary>
        /// Set method for 'striping'.
        /// </summary>
        /// <param name="value">
        /// The value to set.<para>
        /// </para>
        /// </param>
        public void Set_striping(LaneAttributes_Striping value) {
            SetElement(_STRIPING, (value));
        }

        /// <summary>
        /// Set method for 'trackedVehicle'.
        /// </summary>
        /// <param name="value">
        /// The value to set.<para>
        /// </para>
        /// </param>
        public void Set_trackedVehicle(LaneAttributes_TrackedVehicle value) {
            SetElement(_TRACKEDVEHICLE, (value));
        }

        /// <summary>
        /// Set method for 'parking'.
        /// </summary>
        /// <param name="value">
        /// The value to set.<para>
        /// </para>
        /// </param>
        public void Set_parking(LaneAttributes_Parking value) {
            SetElement(_PARKING, (value));
        }

        public override void Decode(Asn1PerDecodeBuffer buffer) {
            Asn1PerDecodeBuffer _parentBuffer = null;

            // The leading bit separates root alternatives (false) from extensions (true). Encode
            // writes it from the test choiceID > _PARKING.
            bool extbit = buffer.DecodeBit("extbit");
            if (extbit == false) {
                // Reads an index constrained to 8 values, 0..7, and stores choiceID one higher so
                // it lines up with the constants. For example, index 2 yields choiceID 3, which is
                // _BIKELANE.
                int choiceId =
                    (int)buffer.DecodeConsWholeNumber(8, "index");
                choiceID = choiceId + 1;

                // choiceID is set before this event starts, so ElemName already reports the
                // alternative's name, such as bikeLane.
                buffer.Context.EventDispatcher.StartElement(ElemName, -1);
                // The switch compares the zero-based index, hence the "- 1" on each case label.
                // Each case creates the alternative's object, stores it in element, then decodes
                // into it, so element is filled even if the inner decode throws.
                switch (choiceId) {
                case _VEHICLE - 1: 	                        // 'vehicle'
                    LaneAttributes_Vehicle vehicle;
                    element = vehicle = new LaneAttributes_Vehicle();
                    ((LaneAttributes_Vehicle)vehicle).Decode(buffer);
                    break;
                case _CROSSWALK - 1: 	                    // 'crosswalk'
                    LaneAttributes_Crosswalk crosswalk;
                    element = crosswalk = new LaneAttributes_Crosswalk();
                    ((LaneAttributes_Crosswalk)crosswalk).Decode(buffer);
                    break;
                case _BIKELANE - 1: 	                    // 'bikeLane'
                    LaneAttributes_Bike bikeLane;
                    element = bikeLane = new LaneAttributes_Bike();
                    ((LaneAttributes_Bike)bikeLane).Decode(buffer);
                    break;
                case _SIDEWALK - 1: 	                    // 'sidewalk'
                    LaneAttributes_Sidewalk sidewalk;
                    element = sidewalk = new LaneAttributes_Sidewalk();
                    ((LaneAttributes_Sidewalk)sidewalk).Decode(buffer);
                    break;
                case _MEDIAN - 1: 	                        // 'median'
                    LaneAttributes_Barrier median;
                    element = median = new LaneAttributes_Barrier();
                    ((LaneAttributes_Barrier)median).Decode(buffer);
                    break;
                case _STRIPING - 1: 	                    // 'striping'
                    LaneAttributes_Striping striping;
                    element = striping = new LaneAttributes_Striping();
                    ((LaneAttributes_Striping)striping).Decode(buffer);
                    break;
                case _TRACKEDVEHICLE - 1: 	                // 'trackedVehicle'
                    LaneAttributes_TrackedVehicle trackedVehicle;
                    element = trackedVehicle = new LaneAttributes_TrackedVehicle();
                    ((LaneAttributes_TrackedVehicle)trackedVehicle).Decode(buffer);
                    break;
                case _PARKING - 1: 	                        // 'parking'
                    LaneAttributes_Parking parking;
                    element = parking = new LaneAttributes_Parking();
                    ((LaneAttributes_Parking)parking).Decode(buffer);
                    break;
                default:
                    // An index with no matching case throws, carrying the buffer and the raw
                    // index.
                    throw new Asn1InvalidChoiceOptionException(buffer, choiceId);
                }
            } else {
                // Extension path: a small non-negative number selects the extension. For example,
                // 0 gives choiceID 9 (_EXTELEM1) and 2 gives 11 until SetElement below runs.
                int optionId = buffer.DecodeSmallNonNegWholeNumber();
                choiceID = optionId + _EXTELEM1 ;

                buffer.Context.EventDispatcher.StartElement(ElemName, -1);
                // The buffer is byte aligned before the extension is read as an open type, whose
                // content is held undecoded in an Asn1OpenType.
                buffer.ByteAlign();
                Asn1OpenType member = new Asn1OpenType();
                member.Decode(buffer);
                // Every extension is stored under _EXTELEM1, which replaces the computed choiceID,
                // so the original extension number is saved separately.
                SetElement(_EXTELEM1, member);
                _decodedExtIndex = optionId;
            }
            buffer.Context.EventDispatcher.EndElement(ElemName, -1);

            if (_parentBuffer != null) {
                buffer = _parentBuffer;
            }
        }

        /** encodes ASN1 type into per unaligned format. */
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            // Any choiceID above _PARKING (8) is written as an extension, so _EXTELEM1 and higher
            // take the else branch.
            bool extbit = (choiceID > _PARKING );
            buffer.EncodeBit(extbit, "extbit");

            if (!extbit) {
                // Writes choiceID - 1 within 8 values, the inverse of Decode's + 1. For example,
                // _PARKING (8) goes out as index 7.
                buffer.EncodeConsWholeNumber((long)choiceID - 1, 8, "index");

                buffer.Context.EventDispatcher.StartElement("ElemName", -1);
                // Each case casts element to its alternative's class before encoding, so element
                // must match choiceID.
                switch (choiceID) {
                case _VEHICLE: 	                        // 'vehicle'
                    LaneAttributes_Vehicle vehicle = (LaneAttributes_Vehicle)element;
                    vehicle.Encode(buffer);
                    break;
                case _CROSSWALK: 	                    // 'crosswalk'
                    LaneAttributes_Crosswalk crosswalk = (LaneAttributes_Crosswalk)element;
                    crosswalk.Encode(buffer);
                    break;
                case _BIKELANE: 	                    // 'bikeLane'
                    LaneAttributes_Bike bikeLane = (LaneAttributes_Bike)element;
                    bikeLane.Encode(buffer);
                    break;
                case _SIDEWALK: 	                    // 'sidewalk'
                    LaneAttributes_Sidewalk sidewalk = (LaneAttributes_Sidewalk)element;
                    sidewalk.Encode(buffer);
                    break;
                case _MEDIAN: 	                        // 'median'
                    LaneAttributes_Barrier median = (LaneAttributes_Barrier)element;
                    median.Encode(buffer);
                    break;
                case _STRIPING: 	                    // 'striping'
                    LaneAttributes_Striping striping = (LaneAttributes_Striping)element;
                    striping.Encode(buffer);
                    break;
                case _TRACKEDVEHICLE: 	                // 'trackedVehicle'
                    LaneAttributes_TrackedVehicle trackedVehicle = (LaneAttributes_TrackedVehicle)element;
                    trackedVehicle.Encode(buffer);
                    break;
                case _PARKING: 	                        // 'parking'
                    LaneAttributes_Parking parking = (LaneAttributes_Parking)element;
                    parking.Encode(buffer);
                    break;
                default:
                    // A root choiceID outside 1..8 reaches this point, which means 0 or a negative
                    // value, since anything above 8 took the extension branch.
                    throw new Asn1InvalidChoiceOptionException();
                }
            } else {
                // Mirrors Decode, so _EXTELEM1 is written as the saved extension option.
                buffer.EncodeSmallNonNegWholeNumber(choiceID - _EXTELEM1 + _decodedExtIndex);

                buffer.Context.EventDispatcher.StartElement("ElemName", -1);
                // element must be an Asn1OpenType here. It is written byte aligned, matching the
                // ByteAlign that PER Decode performs before reading it.
                Asn1OpenType member = (Asn1OpenType)element;
                buffer.ByteAlign();
                member.Encode(buffer);
            }
            buffer.Context.EventDispatcher.EndElement("ElemName", -1);
        }

        /** decodes XML encoding rules conforming document. */
        public void DecodeDocument(XmlReader reader) {
            // The first Read must land on a start tag, which is then decoded outside group mode.
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Asn1Exception("start tag expected");
            }

            Decode(reader, false);
        }

        /** decodes XML encoding rules conforming stream. */
        public void Decode(
            XmlReader reader, bool asGroup
        ) {
            // An empty wrapper element throws. Otherwise, outside group mode, the reader steps
            // inside and must land on a tag, or XmlException is thrown.
            if (asGroup || !reader.IsEmptyElement) {
                if (!asGroup) {
                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element
                        && reader.NodeType != XmlNodeType.EndElement) {
                        throw new System.Xml.XmlException("tag expected");
                    }
                }

                string member = null;
                // Only one child element is decoded, and its local name picks the alternative. For
                // example, <bikeLane> builds a LaneAttributes_Bike and stores it with choiceID
                // _BIKELANE.
                if (reader.NodeType == XmlNodeType.Element) {
                    member = reader.LocalName;

                    if (member.Equals("vehicle")) {
                        LaneAttributes_Vehicle member0 =
                            new LaneAttributes_Vehicle();
                        // Each alternative decodes its own element, and its Set_ method then
                        // stores it, so choiceID follows the element's name.
                        member0.Decode(reader, false);
                        Set_vehicle(member0);
                    } else if (member.Equals("crosswalk")) {
                        LaneAttributes_Crosswalk member0 =
                            new LaneAttributes_Crosswalk();
                        member0.Decode(reader, false);
                        Set_crosswalk(member0);
                    } else if (member.Equals("bikeLane")) {
                        LaneAttributes_Bike member0 =
                            new LaneAttributes_Bike();
                        member0.Decode(reader, false);
                        Set_bikeLane(member0);
                    } else if (member.Equals("sidewalk")) {
                        LaneAttributes_Sidewalk member0 =
                            new LaneAttributes_Sidewalk();
                        member0.Decode(reader, false);
                        Set_sidewalk(member0);
                    } else if (member.Equals("median")) {
                        LaneAttributes_Barrier member0 =
                            new LaneAttributes_Barrier();
                        member0.Decode(reader, false);
                        Set_median(member0);
                    } else if (member.Equals("striping")) {
                        LaneAttributes_Striping member0 =
                            new LaneAttributes_Striping();
                        member0.Decode(reader, false);
                        Set_striping(member0);
                    } else if (member.Equals("trackedVehicle")) {
                        LaneAttributes_TrackedVehicle member0 =
                            new LaneAttributes_TrackedVehicle();
                        member0.Decode(reader, false);
                        Set_trackedVehicle(member0);
                    } else if (member.Equals("parking")) {
                        LaneAttributes_Parking member0 =
                            new LaneAttributes_Parking();
                        member0.Decode(reader, false);
                        Set_parking(member0);
                    } else {
                        // assume anything else is extension element.
                        Asn1ChoiceExt member0 = new Asn1ChoiceExt();
                        // The unrecognised element is captured as character data and stored under
                        // _EXTELEM1, so its content is kept rather than decoded.
                        member0.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 3);
                        SetElement(_EXTELEM1, member0);
                    }
                    // After the child, the reader must be on a start or end tag; text at that
                    // point throws XmlException.
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element
                        && reader.NodeType != XmlNodeType.EndElement) {
                        throw new System.Xml.XmlException("tag expected");
                    }
                } else {
                    // Reached when the wrapper holds no child element, for example when the reader
                    // lands straight on the wrapper's end tag.
                    throw new Asn1InvalidChoiceOptionException();
                }
            } else {
                // Reached for an empty wrapper outside group mode, such as <LaneTypeAttributes/>,
                // since a CHOICE needs exactly one alternative.
                throw new Asn1InvalidChoiceOptionException();
            }

            if (!asGroup) { // read off last EndElement.
                reader.Read();
            }
        }

        /** encodes XML encoding rules into supplied encoder. */
        public override void Encode(Asn1XerEncoder buffer, String elemName) {
            // A null name falls back to LaneTypeAttributes. An empty name skips the wrapper, so
            // only the alternative's own element is written, such as <median>...</median>.
            if (elemName == null) {
                elemName = "LaneTypeAttributes";
            }
            if (elemName.Length > 0) {
                buffer.EncodeStartElement(elemName);
                ((Asn1XmlXerEncoder)buffer).IncrLevel();
            }

            // Each root case casts GetElement() to its class and writes it under the same name
            // that ElemName gives and XML Decode matches. Event calls bracket each alternative.
            switch (choiceID) {
                case _VEHICLE: 	                    // 'vehicle'
                    LaneAttributes_Vehicle choice0 =
                        (LaneAttributes_Vehicle)GetElement();
                    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("vehicle", -1);
                    choice0.Encode(buffer, "vehicle");
                    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("vehicle", -1);
                    break;
                case _CROSSWALK: 	                    // 'crosswalk'
                    LaneAttributes_Crosswalk choice1 =
                        (LaneAttributes_Crosswalk)GetElement();
                    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("crosswalk", -1);
                    choice1.Encode(buffer, "crosswalk");
                    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("crosswalk", -1);
                    break;
                case _BIKELANE: 	                    // 'bikeLane'
                    LaneAttributes_Bike choice2 =
                        (LaneAttributes_Bike)GetElement();
                    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("bikeLane", -1);
                    choice2.Encode(buffer, "bikeLane");
                    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("bikeLane", -1);
                    break;
                case _SIDEWALK: 	                    // 'sidewalk'
                    LaneAttributes_Sidewalk choice3 =
                        (LaneAttributes_Sidewalk)GetElement();
                    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("sidewalk", -1);
                    choice3.Encode(buffer, "sidewalk");
                    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("sidewalk", -1);
                    break;
                case _MEDIAN: 	                        // 'median'
                    LaneAttributes_Barrier choice4 =
                        (LaneAttributes_Barrier)GetElement();
                    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("median", -1);
                    choice4.Encode(buffer, "median");
                    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("median", -1);
                    break;
                case _STRIPING: 	                    // 'striping'
                    LaneAttributes_Striping choice5 =
                        (LaneAttributes_Striping)GetElement();
                    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("striping", -1);
                    choice5.Encode(buffer, "striping");
                    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("striping", -1);
                    break;
                case _TRACKEDVEHICLE: 	                // 'trackedVehicle'
                    LaneAttributes_TrackedVehicle choice6 =
                        (LaneAttributes_TrackedVehicle)GetElement();
                    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("trackedVehicle", -1);
                    choice6.Encode(buffer, "trackedVehicle");
                    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("trackedVehicle", -1);
                    break;
                case _PARKING: 	                        // 'parking'
                    LaneAttributes_Parking choice7 =
                        (LaneAttributes_Parking)GetElement();
                    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("parking", -1);
                    choice7.Encode(buffer, "parking");
                    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("parking", -1);
                    break;
                case _EXTELEM1: 	                    // '...'
                    // The extension case writes the stored open type through EncodeAsExtension
                    // with no element name of its own, and element must be an Asn1OpenType for the
                    // cast.
                    Asn1OpenType choice8 = (Asn1OpenType)GetElement();
				    choice8.EncodeAsExtension(buffer);
                    break;
                default:
                    throw new Asn1InvalidChoiceOptionException();
            }

            // The level and end tag are closed only when a wrapper was opened above, which keeps
            // IncrLevel and DecrLevel paired.
            if (elemName.Length > 0) {
                ((Asn1XmlXerEncoder)buffer).DecrLevel();
                buffer.EncodeEndElement(elemName);
            }
        }
    }


    /// <remarks>
    /// ASN1 Definition:
    /// <code><font color="#008000">--
    /// </font></code>
    /// <code><font color="#008000">
    /// </font></code>
    /// <code><font color="#008000">-- Compression="NL"
    /// </font></code>
    /// <code><font color="#008000">-- </font></code><a href="DSRC.asn1.h.txt#LaneWidth:"><code><font color="#008000">LaneWidth</font></code></a><code><font color="#008000">
    /// </font></code>
    /// <code><font color="#008000">-- </font></code><a href="DSRC.asn1.h.txt#LaneWidth:"><code><font color="#008000">LaneWidth is the lane width measured in units of 1cm, unsigned integer (0 to 32767 cm) </font></code>
    /// <code><font color="#0000FF">LaneWidth</font></code><code> </font></code><code><font color="#000080">::=</font></code><code> </font></code><code><font color="#000000">0</font></code><code>..</font></code><code><font color="#000000">32767</font></code><code>
    /// </font></code>
    /// </remarks>
    public class LaneWidth : Asn1Integer,
            Asn1XerDecodeMethod {

        public string AsnTypeName { get { return "LaneWidth"; } }

        static LaneWidth() {
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        public LaneWidth()
            : base() {
        }

        public LaneWidth(long value_)
            : base(value_) {
        }

        /// <summary>
        /// The PER bounds 0 and 32767 are passed to the base class, so a value such as 40000 is
        /// refused there. The XML methods below check the same range themselves.
        /// </summary>
        public override void Decode (Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer, 0, 32767);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode((Asn1PerEncodeBuffer)buffer, 0, 32767);
        }

        /// <summary>
        /// Moves onto the root start tag, throwing if there is none, and decodes it outside group
        /// mode.
        /// </summary>
        public void DecodeDocument(XmlReader reader) {
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Asn1Exception("start tag expected");
            }

            Decode(reader, false);
        }

        public void Decode(
            XmlReader reader, bool asGroup
        ) {
            // The text is parsed by DecodeXER before the range is checked, so a value such as -1
            // is already held in mValue when the exception is thrown.
            String hex = reader.ReadElementContentAsString();
            DecodeXER(hex, null);

            if (mValue < 0 || mValue > 32767) {
                throw new Asn1ConsVioException("mValue", mValue);
            }
        }

        public override void Encode(Asn1XerEncoder buffer, String elemName) {
            // The range check comes before the base encoder is called, so an out-of-range value
            // writes nothing to the buffer.
            if (mValue < 0 || mValue > 32767) {
                throw new Asn1ConsVioException("mValue", mValue);
            }

            base.Encode((Asn1XerEncoder)buffer, elemName);
        }
    }

} // namespace DSRC
