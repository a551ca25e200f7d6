/*
 * Exposes a shared static 64-byte array whose reference, not contents, is fixed.
 */
namespace REGION
{
    public class _REGIONValues
    {
        public static readonly byte[] _rtkey = new byte[64];
    }
}
