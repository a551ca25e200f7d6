/*
 * Holds V3 model types for XML output: a Profilers root list of Profiler equipment, each with its
 * own parameter list, and a DayType record.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Calrara.Server.Models;

namespace Calrara.Server.Controllers.V3
{
  [XmlRoot("Profilers")]
  public class ProfilerContainer : List<Profiler> { }

  public class Profiler : Equipment, IParameters
    {
        public Profiler()
        {
            // Parameters starts empty so callers can add to it without a null check.
            Parameters = new List<EquipmentParameter>();
        }
        [XmlArrayItem("ProfilerParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }
    }

  public class DayType
  {
    public string Code { get; set; }
    public string Description { get; set; }

    public DateTime Date { get; set; }
  }
}
