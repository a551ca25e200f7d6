namespace OmniaServer.DataLayer.V4.Users
{
    /// <summary>
    /// Marks the basic form of a user.
    /// </summary>
    public interface IUserBasic
    {
    }
}
