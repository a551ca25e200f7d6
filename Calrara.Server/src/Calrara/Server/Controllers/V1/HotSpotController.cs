using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V1
{
    /// <summary>
    /// Data struct representing an HotSpot
    /// </summary>
    public class HotSpot : SCSObject, IParameters
    {
        public string GUID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }

        /// <summary>
        /// Validity of hotspot private parameters to be used against public parameters
        /// </summary>
        public List<HotSpotParameters> Validities { get; set; }

        /// <summary>
        /// Constructor: initialize lists
        /// </summary>
        public HotSpot()
        {
            // Parameters and Validities start empty so serialization and callers never meet a null
            // list.
            Parameters = new List<EquipmentParameter>();
            Validities = new List<HotSpotParameters>();
        }

        /// <summary>
        /// The item element name is what tells HotSpot parameters apart from other equipment
        /// parameters in XML.
        /// </summary>
        [XmlArray("Parameters"), XmlArrayItem("HotSpotParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }
    }

    /// <summary>
    /// Validity entry for HotSpot parameters
    /// </summary>
    public class HotSpotParameters
    {
        public string From { get; set; }
        public string To { get; set; }
        public int Priority { get; set; }
        public string MeasureType { get; set; }
        public string FunctionType { get; set; }
        public List<EquipmentParameter> FunctionParameters { get; set; }

        public HotSpotParameters()
        {
            // Starts empty so a validity entry with no function parameters serializes as an empty
            // list, not null.
            FunctionParameters = new List<EquipmentParameter>();
        }

        /// <summary>
        /// Supported measure types
        /// </summary>
        public enum MeasureTypes
        {
            /// <summary>
            /// The spelling Unknow is part of the enum name and any serialized form, so renaming it
            /// changes those.
            /// </summary>
            Unknow = -1,
            Flow,
            Time
        }
    }
}
