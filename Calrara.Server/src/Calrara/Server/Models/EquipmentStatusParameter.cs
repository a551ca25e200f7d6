/*
 * A single name and value pair within an equipment status, both strings.
 */
namespace Calrara.Server.Models
{
    public class EquipmentStatusParameter
    {
        public string Parameter { get; set; }
        public string Value { get; set; }

        public EquipmentStatusParameter()
        {
        }
    }
}
