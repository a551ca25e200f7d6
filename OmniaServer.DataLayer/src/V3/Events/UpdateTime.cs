/*
 * Adds nothing to TimeBase: a nullable DateTime and its written format.
 */
namespace OmniaServer.DataLayer.V3.Events
{
    public class UpdateTime : TimeBase
    {
    }
}
