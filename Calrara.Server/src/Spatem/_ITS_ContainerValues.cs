/*
 * Holds the shared 64-byte array that the Spatem ASN.1 types pass to _SetKey2.
 */
namespace Spatem
{
    public class _ITS_ContainerValues
    {
        public static readonly byte[] _rtkey = new byte[64];
    }
}
