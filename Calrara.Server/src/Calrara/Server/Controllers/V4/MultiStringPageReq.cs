/*
 * Request body for one MULTI string page: the text, a layout GUID and an optional page duration.
 */
using System;

namespace Calrara.Server.Controllers.V4
{
    public class MultiStringPageReq
    {
        public int? PageDuration { get; set; }
        public Guid LayoutGUID { get; set; }
        public string MULTIString { get; set; }
    }
}
