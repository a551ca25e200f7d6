/*
 * Name and string value pair listed in a Status snapshot.
 */
namespace OmniaServer.DataLayer.V4.Status
{
    public class StatusParameter
    {
        public string Parameter { get; set; }
        public string Value { get; set; }
    }
}
