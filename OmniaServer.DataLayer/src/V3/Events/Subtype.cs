namespace OmniaServer.DataLayer.V3.Events
{
    /// <summary>
    /// Subtype of an event's category.
    /// </summary>
    public class Subtype
    {
    }
}
