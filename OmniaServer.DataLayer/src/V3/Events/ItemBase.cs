namespace OmniaServer.DataLayer.V3.Events
{
    /// <summary>
    /// Base of the V3 event items (Event, ElementBase).
    /// </summary>
    public abstract class ItemBase
    {
    }
}
