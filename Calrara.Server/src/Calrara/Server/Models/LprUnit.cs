using System.Collections.Generic;
using System.Xml.Serialization;
using Calrara.Server.Controllers.V1;

namespace Calrara.Server.Models
{
    /// <summary>
    /// LPR Unit
    /// </summary>
    [XmlRoot("LprUnits")]
    public class LprUnitContainer : List<LprUnit>
    {
    }

    /// <summary>
    /// LPR Unit
    /// </summary>
    public class LprUnit : Equipment, IParameters
    {
        /// <summary>
        /// LPR Unit constructor
        /// </summary>
        public LprUnit()
        {
            // Created up front so serialization and callers never see a null list.
            this.Parameters = new List<EquipmentParameter>();
        }
                
        /// <summary>
        /// LPR Unit parameters
        /// </summary>
        [XmlArrayItem("LprUnitParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }        
    }
}
