/*
 * Defines two ASN.1 bit-string types, ColorState and TurnDirection, built on the runtime's
 * Asn1BitString, and gives each a set of named integer constants. Each type's static constructor
 * passes the single shared byte array in the values class to Asn1Type._SetKey2, and so does every
 * instance constructor. The instance constructors first hand their input to the matching base
 * constructor.
 */
using System;
using Com.Garlabex.Asn1.Runtime;

namespace SPAT  {
public class _TOPO_SPAT_DRIVE_C2X_DescriptionsValues
{
	/// <summary>
	/// Every constructor in this file shares this array. Being static readonly, the reference
	/// cannot be reassigned, but the array's contents can still be written.
	/// </summary>
	public static readonly byte[] _rtkey = { 0x00 };
};
}
/**
 * Constants for 'ColorState'
 * @memberOf SPAT
 * @const
 */
namespace SPAT  {
public class ColorState : Com.Garlabex.Asn1.Runtime.Asn1BitString
{
	/// <summary>
	/// These four values run from 0 to 3. They are static readonly rather than const, so callers
	/// read them at run time instead of having the numbers compiled into their own code.
	/// </summary>
	public static readonly int
		green = 0,
		yellow = 1,
		red = 2,
		flashing = 3
	;
	static   ColorState()
	{
		Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
	}

	public ColorState ()
	{
		// With no input supplied, the value starts as a single zero byte, which is 8 bits, all
		// clear.
		this.mValue = new byte[1];
		Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
	}
	/// <summary>
	/// Passes its input unchanged to the matching base constructor, then makes the same _SetKey2
	/// call.
	/// </summary>
	public ColorState (int numbits_, byte[] data) : base(numbits_, data)
	{
		Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
	}
	public ColorState (bool[] bitValues) : base(bitValues)
	{
		Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
	}
	public ColorState (String value_) : base(value_)
	{
		Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
	}
	public ColorState (System.Collections.BitArray bitArray) : base (bitArray)
	{
		Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
	}
}
}
/**
 * Constants for 'TurnDirection'
 * @memberOf SPAT
 * @const
 */
namespace SPAT  {
public class TurnDirection : Com.Garlabex.Asn1.Runtime.Asn1BitString
{
	/// <summary>
	/// The eight values run from 0 to 7.
	/// </summary>
	public static readonly int
		uTurn = 0,
		sharpRight = 1,
		right = 2,
		slightRight = 3,
		straight = 4,
		slightLeft = 5,
		left = 6,
		sharpLeft = 7
	;
	static   TurnDirection()
	{
		Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
	}

	public TurnDirection ()
	{
		// One zero byte gives 8 bits, the same count as the eight named values above.
		this.mValue = new byte[1];
		Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
	}
	public TurnDirection (int numbits_, byte[] data) : base(numbits_, data)
	{
		Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
	}
	public TurnDirection (bool[] bitValues) : base(bitValues)
	{
		Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
	}
	public TurnDirection (String value_) : base(value_)
	{
		Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
	}
	public TurnDirection (System.Collections.BitArray bitArray) : base (bitArray)
	{
		Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
	}
}
}
