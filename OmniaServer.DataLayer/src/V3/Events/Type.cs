namespace OmniaServer.DataLayer.V3.Events
{
    /// <summary>
    /// Type of an event's category.
    /// </summary>
    public class Type
    {
    }
}
