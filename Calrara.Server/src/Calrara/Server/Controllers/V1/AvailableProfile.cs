using System.Collections.Generic;

namespace Calrara.Server.Controllers.V1
{
    /// <summary>
    /// Describes an asset with its possible modes of data provision.
    /// </summary>
    public class AvailableProfile : SCSObject
    {
        /// <summary>
        /// A unique identifier of the profile (i.e. "ETSI_IS"). 
        /// </summary>
        public string ProfileCode { get; set; }

        /// <summary>
        /// A description of the profile.
        /// </summary>
        public string ProfileDescription { get; set; }

        /// <summary>
        /// The data items that are available for transfer using that profile.
        /// </summary>
        public List<SupportedMeasure> SupportedMeasures { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AvailableProfile" /> class.
        /// </summary>
        public AvailableProfile()
        {
            SupportedMeasures = new List<SupportedMeasure>();
        }
    }
}
