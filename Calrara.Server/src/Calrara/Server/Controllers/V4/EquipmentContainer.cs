/*
 * XML-serializable equipment types. The list is rooted at "Objects", and each item is written as
 * an "Object" element holding its identity, type, model, status, location and last update time.
 * The file also defines type listings under "ObjectTypes" and name/value parameter pairs.
 */
using Calrara.Server.Services;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V4
{
    [System.Xml.Serialization.XmlRoot("Objects")]
    public class EquipmentContainer : System.Collections.Generic.List<Equipment> { }

    [System.Xml.Serialization.XmlType(TypeName = "Object")]
    public class Equipment : SCSObject
    {
        public int Subsystem { get; set; }
        /// <summary>
        /// GUID, status and update time are plain strings, so no parsing or formatting happens in
        /// these types.
        /// </summary>
        public string GUID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string Model { get; set; }
        public string Uri { get; set; }
        public string Status { get; set; }
        public GeoInfo GeoInfo { get; set; }
        public string LastUpdateTimeUTC { get; set; }
    }

    public class GeoInfo
    {
        public string Projection { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        /// <summary>
        /// Nullable, so equipment without a direction can leave it unset.
        /// </summary>
        public int? Direction { get; set; }
    }

    /// <summary>
    /// Each type entry serializes as an ObjectType element inside the ObjectTypes root below.
    /// </summary>
    [XmlType(TypeName = "ObjectType")]
    public class EquipmentType
    {
        public string Type { get; set; }
        public string Uri { get; set; }
    }

    [XmlRoot("ObjectTypes")]
    public class EquipmentTypes : List<EquipmentType>{}

    /// <summary>
    /// The name/value pair used by the parameter lists of LogicalNode and Path.
    /// </summary>
    public class EquipmentParameter
    {
        public string Parameter {get; set;}
        public string Value { get; set; }
    }
}
