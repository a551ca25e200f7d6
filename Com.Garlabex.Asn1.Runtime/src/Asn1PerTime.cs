/*
 * Declares Asn1PerTime, which adds no members and inherits everything from Asn1TimeUtil.
 */
namespace Com.Garlabex.Asn1.Runtime
{
    public class Asn1PerTime : Asn1TimeUtil
    {
    }
}
