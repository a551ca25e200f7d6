namespace OmniaServer.DataLayer.V3.Events
{
    /// <summary>
    /// Where an event comes from.
    /// </summary>
    public class Source
    {
    }
}
