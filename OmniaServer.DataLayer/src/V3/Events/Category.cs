/*
 * Groups an event's type, subtype and icon fields; every property is freely settable and starts
 * null.
 */
namespace OmniaServer.DataLayer.V3.Events
{
    public class Category
    {
        public Type Type { get; set; }

        public Subtype Subtype { get; set; }

        public string Icon { get; set; }

        public string IconName { get; set; }
    }
}
