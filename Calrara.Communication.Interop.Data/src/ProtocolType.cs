/*
 * Protocol choices with fixed values; TCP, being 0, is the default.
 */
namespace Calrara.Communication.Interop.Data
{
    /// <summary>
    /// Communication protocol
    /// </summary>
    public enum ProtocolType
    {
        TCP = 0, 

        HTTP_DUAL_CHANNEL = 1, 

        HTTP = 2
        
    }
}
