/*
 * Defines the Profiles XML root and the Profile that GetProfiles fills with a code, a description
 * and measures. Measures is created in the constructor and can only be replaced inside the class.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Calrara.Server.Models;

namespace Calrara.Server.Controllers.V3
{
  [XmlRoot("Profiles")]
    public class ProfilesContainer : List<Profile> { }

    public class Profile
    {
        public string ProfileCode { get; set; }
        public string ProfileDescription { get; set; }

        public List<Measure> Measures { get; private set; }

        public Profile()
        {
            Measures = new List<Measure>();
        }
    }
}
