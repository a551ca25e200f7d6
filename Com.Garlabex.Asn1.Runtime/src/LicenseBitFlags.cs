/*
 * Defines a named-bit string on top of Asn1BitString. The constructors pass bytes, a bit count,
 * bool arrays, a string or a BitArray to the base class, and the static fields give each named
 * flag its bit index.
 */
using System;
using System.Collections;
using Com.Garlabex.Asn1.Runtime;

namespace Com.Garlabex.Asn1.Runtime
{
/**************************************************************
 * 
 *    LicenseBitFlags
 *    This class was generated from the ASN.1 type LicenseBitFlags
 * 
 *************************************************************/
public class LicenseBitFlags : Asn1BitString
{

    /// <summary>
    /// Reserves two bytes, which is 16 bit positions and enough for every index from ber (0)
    /// through last (13).
    /// </summary>
    public LicenseBitFlags()
    {
        mValue = new byte[2];
    }

    /// <summary>
    /// The bit count is always whole bytes, so a 3-byte array gives 24 bits.
    /// </summary>
    public LicenseBitFlags(byte[] data)
          : this(data.Length * 8, data)
    {
    }

    public LicenseBitFlags(int numbits_, byte[] data)
          : base(numbits_, data)
    {
    }

    public LicenseBitFlags(bool[] bitValues)
        : base(bitValues)
    {
    }

    public LicenseBitFlags(String value_)
        : base(value_)
    {
    }

    public LicenseBitFlags(BitArray bitArray)
        : base(bitArray)
    {
    }

    /// <summary>
    /// Bit positions count from 0. They are readonly fields rather than constants, so their values
    /// are read at run time.
    /// </summary>
    public static readonly int ber = 0;
    public static readonly int der = 1;
    public static readonly int per = 2;
    public static readonly int xer = 3;
    public static readonly int cpp = 4;
    public static readonly int java = 5;
    public static readonly int pro = 6;
    public static readonly int eval = 7;
    public static readonly int ac = 8;
    public static readonly int rt = 9;
    public static readonly int limited = 10;
    public static readonly int csharp = 11;
    public static readonly int nas = 12;
    public static readonly int last = 13;

    /**
     * 
     * @return ASN.1 type name for this class
     */
    public  string AsnTypeName
    {
        get
        {
            return "LicenseBitFlags";
        }
    }
}
}
