/*
 * Data shapes for scenarios. ScenarioContainer is a list serialized under the XML root Scenarios,
 * and each Scenario carries identity, day type, validity periods and parameters. Validity keeps
 * From and To as plain strings.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;
using Calrara.Server.Controllers.V1;

namespace Calrara.Server.Controllers.V3
{
    [XmlRoot("Scenarios")]
    public class ScenarioContainer : List<Scenario>
    {

    }

    public class Scenario : SCSObject, IParameters
    {
        #region Properties
        public string LastUpdateTimeUTC { get; set; }

        public string GUID { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }

        public string DayType { get; set; }

        public List<Validity> Validities { get; set; }
        #endregion

        #region ctor
        /// <summary>
        /// Both lists start empty, so a newly built Scenario has non-null Parameters and
        /// Validities.
        /// </summary>
        public Scenario() : base()
        {
            Parameters = new List<EquipmentParameter>();
            Validities = new List<Validity>();
        }
        #endregion

        [XmlArrayItem("ScenarioParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }
    }

    public class Validity
    {
        #region Properties

        public String From { get; set; }

        public String To { get; set; }

        #endregion
    }
}
