/*
 * Event classification element that adds nothing to the fields of ElementBase.
 */
namespace OmniaServer.DataLayer.V3.Events
{
    public class Classification : ElementBase
    { }
}
