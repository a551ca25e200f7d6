namespace Spatem {

using System;
using Com.Garlabex.Asn1.Runtime;

/// <summary>
/// AltitudeConfidence ::= ENUMERATED {alt-000-01 (0), alt-000-02 (1), alt-000-05 (2), alt-000-10 (3),
/// alt-000-20 (4), alt-000-50 (5), alt-001-00 (6), alt-002-00 (7), alt-005-00 (8), alt-010-00 (9),
/// alt-020-00 (10), alt-050-00 (11), alt-100-00 (12), alt-200-00 (13), outOfRange (14), unavailable (15)}
/// </summary>
public class AltitudeConfidence : Asn1Enumerated {
	/// <summary>The XER names, indexed by value (0..15, which are also the packed indexes).</summary>
	private static readonly String[] names = {
		"alt-000-01", "alt-000-02", "alt-000-05", "alt-000-10", "alt-000-20", "alt-000-50", "alt-001-00",
		"alt-002-00", "alt-005-00", "alt-010-00", "alt-020-00", "alt-050-00", "alt-100-00", "alt-200-00",
		"outOfRange", "unavailable" };

	/// <summary>One shared instance per value; ValueOf always returns these.</summary>
	private static readonly AltitudeConfidence[] values = new AltitudeConfidence[names.Length];

	public String AsnTypeName {
		get { return "AltitudeConfidence"; }
	}

	static AltitudeConfidence () {
		for (int i = 0; i < values.Length; i++)
			values[i] = new AltitudeConfidence (i);
		Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
	}

	protected AltitudeConfidence (int value_) : base(value_)
	{ }

	/// <summary>Any number outside 0..15 throws.</summary>
	public static AltitudeConfidence ValueOf (int _value) {
		if (_value < 0 || _value >= values.Length)
			throw new Asn1InvalidEnumException ((long)_value);
		return values[_value];
	}

	public static int DecodeEnumValue (Asn1PerDecodeBuffer buffer) {
		int index = (int)buffer.DecodeConsWholeNumber (16);
		buffer.TypeCode = 10;
		return index;
	}

	public override void Encode (Asn1PerEncodeBuffer buffer) {
		if (mValue < 0 || mValue >= values.Length)
			throw new Asn1InvalidEnumException ((long)mValue);
		buffer.EncodeConsWholeNumber ((long)mValue, 16);
	}

	public override void Encode (Asn1XerEncoder buffer, String elemName) {
		if (mValue < 0 || mValue >= values.Length)
			throw new Asn1InvalidEnumException ((long)mValue);
		buffer.EncodeNamedValue(names[mValue], elemName ?? "AltitudeConfidence");
	}

	/// <summary>Exact, case-sensitive name match; an unknown name returns -999, which ValueOf rejects.</summary>
	public static int ParseValue (String value_) {
		int index = Array.IndexOf (names, value_);
		return (index < 0) ? -999 : index;
	}
}

} // End namespace
