/*
 * Holds a username and password that can only be set, never read back here.
 */
namespace SYTEVIO.ApiModels
    {
    public class ApiAuthenticate
        {
        private string _Username;
        public string Username { set => _Username = value; }
        private string _Password;
        public string Password { set => _Password = value; }
        }
    }
