/*
 * Declares a contract for types exposing a settable list of EquipmentParameter values.
 */
using SolvaNix;
using System.Collections.Generic;
using System.Web;

namespace Calrara.Server.Controllers.V3 {
    public interface IParameters {
        List<EquipmentParameter> Parameters { get; set; }
    }
}
