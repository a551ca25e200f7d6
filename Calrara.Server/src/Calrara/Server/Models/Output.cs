/*
 * A controller output identified by progress id, with a status string.
 */
namespace Calrara.Server.Models
{
    public class Output
    {
        public Output()
        {
        }

        public int ProgressId { get; set; }

        public string Status { get; set; }
    }
}
