namespace OmniaServer.DataLayer.V3.Assets
{
    /// <summary>
    /// Position of an asset (a mission's current location).
    /// </summary>
    public class GeoInfo
    {
    }
}
