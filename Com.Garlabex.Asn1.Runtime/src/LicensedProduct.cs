using Com.Garlabex.Asn1.Runtime;

namespace Com.Garlabex.Asn1.Runtime
{
/**************************************************************
 * 
 *    LicensedProduct
 *    This class was generated from the ASN.1 type LicensedProduct
 * 
 *************************************************************/
public class LicensedProduct : Asn1Integer
{
    public LicensedProduct()
    {
    }

    public LicensedProduct(long value_)
          : base(value_)
    {
    }

    /// <summary>
    /// These are the fixed integer codes on the wire. Changing one breaks records that are already
    /// encoded.
    /// </summary>
    public const int asn1c = 1710;
    public const int asn1ve = 2580;
    public const int cstadll = 3633;
    public const int asn2txt = 3724;
    public const int xbinder = 4788;

    /**
     * 
     * @return ASN.1 type name for this class
     */
    public  string AsnTypeName
    {
        get
        {
            return "LicensedProduct";
        }
    }
}
}
