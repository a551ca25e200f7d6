/*
 * Serializable shapes for a list of available profiles: each profile holds a code, a description
 * and its supported measures, and the container is the whole list.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V4
{
    public class AvailableProfile : SCSObject
    {
        public string ProfileCode { get; set; }
        public string ProfileDescription { get; set; }
        public List<SupportedMeasure> SupportedMeasures { get; set; }

        public AvailableProfile()
        {
            // The measures list starts empty, so callers can add to it without a null check.
            SupportedMeasures = new List<SupportedMeasure>();
        }
    }

    /// <summary>
    /// XmlSerializer writes the whole list under an AvailableProfiles root element.
    /// </summary>
    [XmlRoot("AvailableProfiles")]
    public class AvailableProfilesContainer : System.Collections.Generic.List<AvailableProfile> {}
}
