using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SQLite;

namespace MobileTMS
{
    /// <summary>
    /// The device's own store of users and today's ride with its entries and actions (SQLite).
    /// </summary>
    public class LocalDatabase
    {
        private readonly SQLiteConnection connection;

        public LocalDatabase(string path)
        {
            connection = new SQLiteConnection(path);
            connection.CreateTable<User>();
            connection.CreateTable<Ride>();
            connection.CreateTable<RideEntry>();
            connection.CreateTable<RideAction>();
        }

        /// <summary>
        /// The user who logged in last: saving a user writes its row anew, at the end of the table.
        /// </summary>
        public User GetUser() => connection.Query<User>("SELECT * FROM User ORDER BY rowid DESC LIMIT 1").FirstOrDefault();

        public User GetUser(string username) => connection.Find<User>(username);

        public List<User> GetUsers() => connection.Table<User>().ToList();

        public void SaveUser(User user) => connection.InsertOrReplace(user);

        /// <summary>
        /// Stores today's ride of the user and makes it the user's ride.
        /// </summary>
        public void SaveRide(string json, string username)
        {
            Ride ride = JsonConvert.DeserializeObject<Ride>(json);
            ride.Username = username;
            connection.InsertOrReplace(ride);
            connection.Execute("UPDATE User SET RideId = ? WHERE Username = ?", ride.Id, username);
        }

        public void SaveRideEntries(string json, int rideId, string username)
        {
            var entries = JsonConvert.DeserializeObject<List<RideEntry>>(json);
            connection.Execute("DELETE FROM RideEntry WHERE RideId = ?", rideId);
            foreach (var entry in entries)
            {
                entry.RideId = rideId;
                entry.Username = username;
                connection.InsertOrReplace(entry);
            }
        }

        public void SaveRideActions(string json, int rideId)
        {
            var actions = JsonConvert.DeserializeObject<List<RideAction>>(json);
            connection.Execute("DELETE FROM RideAction WHERE RideId = ?", rideId);
            foreach (var action in actions)
            {
                action.RideId = rideId;
                connection.InsertOrReplace(action);
            }
        }

        public List<Ride> GetRides(string username) => connection.Table<Ride>().Where(ride => ride.Username == username).ToList();

        public void DeleteRide(int id) => connection.Delete<Ride>(id);

        /// <summary>
        /// The saved entries of a ride's detail.
        /// </summary>
        public List<RideEntry> GetRideDetails(int rideDetailId) => connection.Table<RideEntry>().Where(entry => entry.RideDetailId == rideDetailId).ToList();
    }
}
