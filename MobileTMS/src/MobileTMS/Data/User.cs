using SQLite;

namespace MobileTMS
{
    /// <summary>
    /// A driver who logged in on this device, with the token of the last login and today's ride.
    /// </summary>
    public class User
    {
        [PrimaryKey]
        public string Username { get; set; }
        public string Password { get; set; }
        public string Access_Token { get; set; }
        public int? RideId { get; set; }
    }
}
