/*
 * Empty base class from which SupportedCommand and SupportedMeasure derive.
 */
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V3
{
    public class SCSObject
    {
        public SCSObject()
        {

        }
    }
}
