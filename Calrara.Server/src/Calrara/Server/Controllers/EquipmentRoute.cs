namespace Calrara.Server.Controllers
{
    /// <summary>
    /// Route values of an equipment link on the "DefaultApi" route (api/{controller}/{id}/{action}):
    /// the equipment id, with the controller of the current request.
    /// </summary>
    public class EquipmentRoute<T>
    {
        public EquipmentRoute(T id)
        {
            this.id = id;
        }

        public T id { get; }
    }

    /// <summary>
    /// Route values of a link to an action of an equipment on the "DefaultApi" route.
    /// </summary>
    public class EquipmentRoute<T1, T2> : EquipmentRoute<T1>
    {
        public EquipmentRoute(T1 id, T2 action) : base(id)
        {
            this.action = action;
        }

        public T2 action { get; }
    }
}
