/*
 * Serializable arc equipment record that adds a geometry list and a parameter list, whose items
 * are written as "Geometries" and "ArcParameter" XML elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V1
{
    public class Arc : Equipment, IParameters
    {
        public Arc()
        {
            Parameters = new List<EquipmentParameter>();
        }

        [XmlArrayItem("Geometries", typeof(GeoInfo))]
        public List<GeoInfo> Geometries { get; set; }


        [XmlArrayItem("ArcParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }
    }
}
