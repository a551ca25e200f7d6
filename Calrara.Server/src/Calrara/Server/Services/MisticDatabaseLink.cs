namespace Calrara.Server.Services
{
	/// <summary>
	/// OmniaDatabaseLink to the Mistic database (Global Settings MISTIC_DATABASE_* keys)
	/// </summary>
	public class MisticDatabaseLink : OmniaDatabaseLink
	{
		public MisticDatabaseLink() : base(DataBase.Mistic)
		{
		}
	}
}
