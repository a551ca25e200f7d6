/*
 * Request body for posting a message to a variable message sign: the target sign GUID, its pages,
 * a priority and a ValidFrom to ValidTo window.
 */
using System;
using System.Collections.Generic;

namespace Calrara.Server.Controllers.V4
{
    public class PostVariableMessageSignMessageReqDto
    {
        public Guid VariableMessageSignGUID { get; set; }

        public IEnumerable<MultiStringPageReq> Pages { get; set; }

        public int Priority { get; set; }

        public DateTime ValidFrom { get; set; }

        public DateTime ValidTo { get; set; }
    }
}
