/*
 * User made of just a user name, exposed through IUserBasic.
 */
namespace OmniaServer.DataLayer.V4.Users
{
    public class User : IUserBasic
    {
        public string UserName { get; set; }
    }
}
