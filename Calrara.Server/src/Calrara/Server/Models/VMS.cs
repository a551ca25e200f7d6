/*
 * Equipment subtype that adds no members of its own.
 */
namespace Calrara.Server.Models
{
    public class VMS: Equipment
    {
        public VMS()
        {
        }

    }
    
}
