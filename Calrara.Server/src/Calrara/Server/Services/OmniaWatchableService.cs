namespace Calrara.Server.Services
{
	/// <summary>
	/// Base of the services whose state is watched: they report it through OnNotify and
	/// GetServiceCard, as OmniaService provides; subclasses override StartService/StopService.
	/// </summary>
	public class OmniaWatchableService : OmniaService
	{
		public OmniaWatchableService() : base()
		{
		}
	}
}
