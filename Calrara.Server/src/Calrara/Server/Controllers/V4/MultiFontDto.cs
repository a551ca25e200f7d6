/*
 * Immutable carrier for one font name, set once through the constructor.
 */
using Calrara.Server.Database;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace Calrara.Server.Controllers.V4
{
    public class MultiFontDto
    {
        public MultiFontDto(string fontname)
        {
            Fontname = fontname;
        }

        public string Fontname { get; }
    }
}
