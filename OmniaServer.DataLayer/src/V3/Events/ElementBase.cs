/*
 * Abstract base that adds color, icon and user strings to ItemBase for event elements such as
 * Assignment and Classification.
 */
namespace OmniaServer.DataLayer.V3.Events
{
    public abstract class ElementBase : ItemBase
    {
        public string Color { get; set; }

        public string Icon { get; set; }

        public string User { get; set; }
    }
}
