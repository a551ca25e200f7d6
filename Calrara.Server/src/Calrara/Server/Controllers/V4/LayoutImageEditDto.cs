/*
 * Carries the ids that pick out a layout image edit: style, format, layout, virtual unit and
 * logical unit.
 */
using Calrara.Server.Database;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using SolvaNix;
using System.Net.Http.Headers;
using Calrara.Server.Services;

namespace Calrara.Server.Controllers.V4
{
    public class LayoutImageEditDto
    {
        /// <summary>
        /// Style, logical unit, layout and virtual unit ids match the arguments of
        /// MisticHttpClient.SaveIcon.
        /// </summary>
        public int StyleId { get; set; }
        public int FormatId { get; set; }
        public int LayoutId { get; set; }
        public int VirtualUnitId { get; set; }
        public int LogicalUnitId { get; set; }
    }
}
