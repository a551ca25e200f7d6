/*
 * Request body for uploading images to a variable message sign: optional sign and layout GUIDs
 * plus a sequence of images, each with a name, a phrase and its encoded content.
 */
using System;
using System.Collections.Generic;

namespace Calrara.Server.Controllers.V4
{
    public class PostVariableMessageSignImagesReqDto
    {
        public Guid? VariableMessageSignGUID { get; set; }

        public Guid? LayoutGUID { get; set; }

        public IEnumerable<PostVariableMessageSignImagesReqImageDto> Images { get; set; }
    }

    public class PostVariableMessageSignImagesReqImageDto
    {
        public string ImageName { get; set; }

        public string Phrase { get; set; }

        // Base64 string
        public string Base64 { get; set; }
    }
}
