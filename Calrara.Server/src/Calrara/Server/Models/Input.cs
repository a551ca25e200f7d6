/*
 * A controller input identified by progress id, with a status string.
 */
namespace Calrara.Server.Models
{
    public class Input
    {
        public Input()
        {
        }

        public int ProgressId { get; set; }

        public string Status { get; set; }
    }
}
