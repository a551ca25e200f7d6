/*
 * Defines a camera as a piece of Equipment that adds nothing of its own.
 */
using Calrara.Server.Util;
using Calrara.Server.Services;

namespace Calrara.Server.Models
{
    public class Camera : Equipment
    {
        public Camera()
            : base()
        {
        }

    }
}
