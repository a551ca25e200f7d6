/*
 * Defines a ten-position ASN.1 BIT STRING of lane-sharing flags, with PER and XML (XER) codecs.
 * The static constructor sets the public readonly bit positions 0 through 9 and registers
 * _DSRCValues._rtkey through Asn1Type._SetKey2, and the instance constructors repeat that
 * registration. The PER paths pass 10 as both minimum and maximum size to the base class. The XML
 * paths write bit 9 as false when a value is shorter than ten bits and throw Asn1ConsVioException
 * when it is longer. Callers address single flags by passing these positions to the base class's
 * bit access, such as the indexer used in the default constructor.
 */
using System;
using System.Xml;
using System.Collections;
using Com.Garlabex.Asn1.Runtime;


namespace DSRC {
    ///<remarks>
    /// ASN1 Definition:
    /// <code><font color="#008000">--
    /// </font></code>
    /// <code><font color="#008000">
    /// </font></code>
    /// <code><font color="#008000">-- </font></code><a href="DSRC.asn1.h.txt#LaneSharing:"><code><font color="#008000">LaneSharing</font></code></a><code><font color="#008000">
    /// </font></code>
    /// <code><font color="#0000FF">LaneSharing</font></code><code> </font></code><code><font color="#000080">::=</font></code><code> </font></code><code><font color="#0000FF">BIT</font></code><code> </font></code><code><font color="#0000FF">STRING</font></code><code> </font></code><code><font color="#000080">{</font></code><code>
    ///     </font></code><code><font color="#800000">overlappingLaneDescriptionProvided</font></code><code>          </font></code><code><font color="#000080">(</font></code><code><font color="#000000">0</font></code><code><font color="#000080">),</font></code><code>
    ///     </font></code><code><font color="#800000">multipleLanesTreatedAsOneLane</font></code><code>                </font></code><code><font color="#000080">(</font></code><code><font color="#000000">1</font></code><code><font color="#000080">),</font></code><code>
    ///     </font></code><code><font color="#800000">otherNonMotorizedTrafficTypes</font></code><code>              </font></code><code><font color="#000080">(</font></code><code><font color="#000000">2</font></code><code><font color="#000080">),</font></code><code>
    ///     </font></code><code><font color="#800000">individualMotorizedVehicleTraffic</font></code><code>          </font></code><code><font color="#000080">(</font></code><code><font color="#000000">3</font></code><code><font color="#000080">),</font></code><code>
    ///     </font></code><code><font color="#800000">busVehicleTraffic</font></code><code>                        </font></code><code><font color="#000080">(</font></code><code><font color="#000000">4</font></code><code><font color="#000080">),</font></code><code>
    ///     </font></code><code><font color="#800000">taxiVehicleTraffic</font></code><code>                      </font></code><code><font color="#000080">(</font></code><code><font color="#000000">5</font></code><code><font color="#000080">),</font></code><code>
    ///     </font></code><code><font color="#800000">pedestriansTraffic</font></code><code>                      </font></code><code><font color="#000080">(</font></code><code><font color="#000000">6</font></code><code><font color="#000080">),</font></code><code>
    ///     </font></code><code><font color="#800000">cyclistVehicleTraffic</font></code><code>                    </font></code><code><font color="#000080">(</font></code><code><font color="#000000">7</font></code><code><font color="#000080">),</font></code><code>
    ///     </font></code><code><font color="#800000">trackedVehicleTraffic</font></code><code>                    </font></code><code><font color="#000080">(</font></code><code><font color="#000000">8</font></code><code><font color="#000080">),</font></code><code>
    ///     </font></code><code><font color="#800000">pedestrianTraffic</font></code><code>                        </font></code><code><font color="#000080">(</font></code><code><font color="#000000">9</font></code><code><font color="#000080">)</font></code><code>
    /// </font></code><code>  </font></code><code><font color="#000080">}</font></code><code> </font></code><code><font color="#800000">(</font></code><code><font color="#008080">SIZE</font></code><code>  </font></code><code><font color="#000080">(</font></code><code><font color="#000000">10</font></code><code><font color="#000080">),...)</font></code><code>
    /// 
    /// </font></code>
    /// </remarks>
    public class LaneSharing : Asn1BitString, Asn1XerDecodeMethod {
        /** Bit overlappingLaneDescriptionProvided in 'LaneSharing' */
        public static readonly int overlappingLaneDescriptionProvided;
        /** Bit multipleLanesTreatedAsOneLane in 'LaneSharing' */
        public static readonly int multipleLanesTreatedAsOneLane;
        /** Bit otherNonMotorizedTrafficTypes in 'LaneSharing' */
        public static readonly int otherNonMotorizedTrafficTypes;
        /** Bit individualMotorizedVehicleTraffic in 'LaneSharing' */
        public static readonly int individualMotorizedVehicleTraffic;
        /** Bit busVehicleTraffic in 'LaneSharing' */
        public static readonly int busVehicleTraffic;
        /** Bit taxiVehicleTraffic in 'LaneSharing' */
        public static readonly int taxiVehicleTraffic;
        /** Bit pedestriansTraffic in 'LaneSharing' */
        public static readonly int pedestriansTraffic;
        /** Bit cyclistVehicleTraffic in 'LaneSharing' */
        public static readonly int cyclistVehicleTraffic;
        /** Bit trackedVehicleTraffic in 'LaneSharing' */
        public static readonly int trackedVehicleTraffic;
        /** Bit pedestrianTraffic in 'LaneSharing' */
        public static readonly int pedestrianTraffic;

        public string AsnTypeName { get { return "LaneSharing"; } }

        /// <summary>
        /// The positions are assigned here rather than at declaration. For example,
        /// busVehicleTraffic is 4, the fifth bit, and pedestrianTraffic is 9, the last of the ten.
        /// </summary>
        static LaneSharing() {
            overlappingLaneDescriptionProvided = 0;
            multipleLanesTreatedAsOneLane = 1;
            otherNonMotorizedTrafficTypes = 2;
            individualMotorizedVehicleTraffic = 3;
            busVehicleTraffic = 4;
            taxiVehicleTraffic = 5;
            pedestriansTraffic = 6;
            cyclistVehicleTraffic = 7;
            trackedVehicleTraffic = 8;
            pedestrianTraffic = 9;
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        /// <summary>
        /// Starts from a two-byte buffer, which gives sixteen bits of room for the ten flags.
        /// trimZeroBits is switched on here, as in the other constructors except the BitArray one.
        /// </summary>
        public LaneSharing() {
			mValue = new byte[2];
            this[10] = false;
            this.trimZeroBits = true;
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        /// <summary>
        /// Counts every byte as eight bits, so a two-byte array becomes a 16-bit value.
        /// </summary>
        public LaneSharing(byte[] data)
            : this(data.Length * 8, data) {
        }

        public LaneSharing(int numbits_, byte[] data)
            : base(numbits_, data) {
            this.trimZeroBits = true;
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        public LaneSharing(bool[] bitValues)
            : base(bitValues) {
            this.trimZeroBits = true;
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        public LaneSharing(String value_) : base(value_) {
            this.trimZeroBits = true;
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        public LaneSharing(System.Collections.BitArray bitArray)
            : base(bitArray) {
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        /// <summary>
        /// Passes 10 as both size bounds, so the base codec works with exactly ten bits in either
        /// direction.
        /// </summary>
        public override void Decode (Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer, 10, 10);
		}

        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode((Asn1PerEncodeBuffer)buffer, 10, 10);
        }

        /// <summary>
        /// Moves onto the root, throwing if it isn't a start tag, and decodes it outside group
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
            // Reads the element text and parses it with DecodeXER, then applies the length rule.
            // Fewer than ten bits gets bit 9 written as false; more than ten throws with the
            // actual length.
            String hex = reader.ReadElementContentAsString();
            DecodeXER(hex, null);

            if (this.Length < 10) {
                Set(9, false);
            } else if (this.Length > 10) {
                throw new Asn1ConsVioException("Length", (long)this.Length);
            }
        }

        public override void Encode(Asn1XerEncoder buffer, String elemName) {
            // A null element name falls back to LaneSharing.
            if (elemName == null) {
                elemName = "LaneSharing";
            }

            // Applies the same length rule as XML Decode before writing, so encoding can change
            // this object: a short value gets bit 9 set to false.
            if (this.Length < 10) {
                Set(9, false);
            }
            else if (this.Length > 10) {
                throw new Asn1ConsVioException("Length", (long)this.Length);
            }

            base.Encode((Asn1XerEncoder)buffer, elemName);
        }
    }

} // namespace DSRC
