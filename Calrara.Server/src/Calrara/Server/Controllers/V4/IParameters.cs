using System.Collections.Generic;

namespace Calrara.Server.Controllers.V4
{
    /// <summary>
    /// Gives access to the equipment parameter list of a v4 object; the setter replaces the whole
    /// list.
    /// </summary>
    public interface IParameters
    {
        List<EquipmentParameter> Parameters { get; set; }
    }
}
