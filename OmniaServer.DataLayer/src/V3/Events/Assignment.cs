/*
 * Event assignment element that adds nothing to the color, icon and user fields of ElementBase.
 */
namespace OmniaServer.DataLayer.V3.Events
{
    public class Assignment : ElementBase
    { }
}
