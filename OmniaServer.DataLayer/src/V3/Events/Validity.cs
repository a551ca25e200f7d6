namespace OmniaServer.DataLayer.V3.Events
{
    /// <summary>
    /// When an event is valid.
    /// </summary>
    public class Validity
    {
    }
}
