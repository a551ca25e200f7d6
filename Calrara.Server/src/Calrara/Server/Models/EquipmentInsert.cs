/*
 * Input shape for creating equipment: code, description, type, reference offset and location,
 * without GUID or status.
 */
namespace Calrara.Server.Models
{
    public class EquipmentInsert
    {
        public string Code { get; set; }
        
        public string Description { get; set; }

        public string EquipmentType { get; set; }

        public int ReferenceOffset { get; set; }

        public GeoInfo GeoInfo { get; set; }
    }
}
