/*
 * Links a module to a panel by id, with a name and an order number.
 */
using Calrara.Server.Database;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace Calrara.Server.Controllers.V4
{
    public class PanelModulesDto
    {
        public int OrderNumber { get; set; }
        public int ModuleId { get; set; }
        public int PanelId { get; set; }
        public string Name { get; set; }
    }
}
