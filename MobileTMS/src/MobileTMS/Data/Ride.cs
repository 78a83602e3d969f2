using System;
using SQLite;

namespace MobileTMS
{
    /// <summary>
    /// Today's ride of a user as the server gives it; the schedule is "true"/"false" for Monday to Saturday.
    /// </summary>
    public class Ride
    {
        [PrimaryKey]
        public int Id { get; set; }
        public string Username { get; set; }
        public string Status { get; set; }
        public string Date_Comment { get; set; }
        public DateTime ExpectedDeparture { get; set; }
        public string ExpectedDuration { get; set; }
        public int RideDetailId { get; set; }
        public string RideDetailName { get; set; }
        public string RideDetailSchedule { get; set; }
    }

    /// <summary>
    /// An entry of a ride's detail (a stop of the tour).
    /// </summary>
    public class RideEntry
    {
        [PrimaryKey]
        public int Id { get; set; }
        public int RideId { get; set; }
        public int RideDetailId { get; set; }
        public string Name { get; set; }
        public string Username { get; set; }
    }

    /// <summary>
    /// An action of a ride and whether it was done.
    /// </summary>
    public class RideAction
    {
        [PrimaryKey]
        public int Id { get; set; }
        public int RideId { get; set; }
        public bool IsDone { get; set; }
    }
}
