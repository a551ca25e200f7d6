/*
 * Lets callers read or replace the EquipmentParameter list on any implementing type in the same
 * way.
 */
using System.Collections.Generic;

namespace Calrara.Server.Controllers.V1
{
    public interface IParameters
    {
        List<EquipmentParameter> Parameters { get; set; }
    }
}
