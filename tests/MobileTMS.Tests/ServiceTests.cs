/*
 * Calls the app's service classes directly against the test server, without any pages. It covers
 * driver and cold-store login, keep-alive, leave and hours data, rides, tickets with signature
 * upload and SSCC look-ups, plus the derived city and name properties of ApiRide. Tests that read
 * per-driver data authenticate with SessionService first. Results are checked both in the returned
 * objects and in the server's JSON or stored signatures.
 */
using System.Text.Json.Nodes;
using MobileTMS.Logistics.Services;
using MobileTMS.Services;
using SYTEVIO.ApiModels;
using Xunit;
using Zalvalia.Mobile.Services.Coldstore;
using ColdstoreSession = MobileTMS.Services.Coldstore.SessionService;

namespace MobileTMS.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// Finds one ride in the server's JSON by Id; Single throws unless exactly one matches.
        /// </summary>
        static JsonNode Ride(int id) => TestServer.Backend.Data["rides"].AsArray().Single(r => (int)r["Id"] == id);

        [Fact]
        public async Task DriverLoginGivesTokenOnlyForRightPasswordAndKeepsSession()
        {
            var session = new SessionService();
            // Only a known user with the right password gets a token. A wrong password or an
            // unknown user must give a result whose Token is null, not an exception.
            Assert.NotNull((await session.Authenticate("jan", "welkom01")).Token);
            Assert.Null((await session.Authenticate("jan", "fout")).Token);
            Assert.Null((await session.Authenticate("niemand", "welkom01")).Token);
            // KeepAlive takes only a user name and must return false for an unknown user.
            Assert.True(await session.KeepAlive("piet"));
            Assert.False(await session.KeepAlive("niemand"));
        }

        [Fact]
        public async Task LeaveRegistrationTravelsAsProtobufAndIsListed()
        {
            await new SessionService().Authenticate("jan", "welkom01");
            var leaves = new LeavesService();
            var hours = await leaves.GetMedicationRegistrations();
            Assert.Equal(new[] { "2026-01", "2026-02" }, hours.Select(h => h.Period));
            Assert.Equal(168.5m, hours[0].HoursWorked);

            var start = new DateTime(2026, 7, 6);
            // A three-day registration must come back from the list with the same start and Days,
            // so the data round-trips through the server.
            Assert.True(await leaves.SendLeaveRegistration(new ApiLeave { StartTime = start, EndTime = start.AddDays(2), Days = 3, Reason = "Bruiloft", AllDay = true }));
            var listed = (await leaves.GetLeaveRegistrations()).Single(l => l.Reason == "Bruiloft");
            Assert.Equal(start, listed.StartTime);
            Assert.Equal(3m, listed.Days);
        }

        [Fact]
        public async Task RidesAreFoundStartedAndEnded()
        {
            await new SessionService().Authenticate("jan", "welkom01");
            var rides = new RidesService();
            // The logged-in driver's vehicle has exactly one trip.
            Assert.Equal("R-1001", (await rides.GetTripsByVehicle()).Single().Number);
            var ride = await rides.GetTrip(1);
            Assert.Equal("Koelhuis Noord", ride.Customer.Name);
            Assert.Equal("Aankomst melden", ride.Actions[0].Type.Description);
            // An unknown id 99 gives null here and false from StartTrip below.
            Assert.Null(await rides.GetTrip(99));

            // Starting and ending are checked in the server JSON: StartTrip must set StartRide,
            // and EndTrip must set IsDone.
            Assert.True(await rides.StartTrip(1));
            Assert.NotNull(Ride(1)["StartRide"]);
            Assert.True(await rides.EndTrip(1));
            Assert.True((bool)Ride(1)["IsDone"]);
            Assert.False(await rides.StartTrip(99));
        }

        [Fact]
        public async Task TicketsOfRideAndSignatureUpload()
        {
            // Tickets are read and uploaded through static calls with no login first in this test.
            // An upload to the unknown ticket 999 must return false.
            Assert.Equal(new[] { 101, 102 }, (await TicketService.GetTickets(1)).Select(t => t.Id));
            var image = new byte[] { 1, 2, 3 };
            Assert.True(await TicketService.UploadSignature(image, 102));
            Assert.Equal(image, TestServer.Backend.Signatures[102]);
            Assert.False(await TicketService.UploadSignature(image, 999));
        }

        [Fact]
        public async Task ColdstoreLoginAndSsccLookUps()
        {
            // The cold-store login has its own static session. A password that is right for
            // another user must be rejected.
            Assert.NotNull((await ColdstoreSession.Authenticate("piet", "welkom02")).Token);
            Assert.Null((await ColdstoreSession.Authenticate("piet", "welkom01")).Token);

            var sscc = new SSCCService();
            var unit = await sscc.GetLocationUnit("387123450000000011");
            Assert.Equal(10, unit.UnitId);
            // Article 1 of unit 10 carries a check-out time of 14:00, which the unit look-up must
            // keep.
            Assert.Equal(new DateTime(2026, 12, 10, 14, 0, 0), unit.Articles[1].CheckOut);
            Assert.Equal(2, (await sscc.GetLocationUnitInfoBySSCC1("387123450000000028")).LocationId);
            // Both look-ups must return null for the unknown SSCC "000".
            Assert.Null(await sscc.GetLocationUnit("000"));
            Assert.Null(await sscc.GetLocationUnitInfoBySSCC1("000"));
        }

        /// <summary>
        /// The cities are split on '#'. "A#B#" gives A and B, so a trailing '#' adds no empty last
        /// city. "A#" makes A both first and last city, and "#" gives empty strings for both.
        /// </summary>
        [Theory]
        [InlineData("A#B#", "A", "B")]
        [InlineData("A#", "A", "A")]
        [InlineData("#", "", "")]
        [InlineData("A#B", "A", "B")]
        public void RideCitiesAndName(string cities, string first, string last)
        {
            var ride = new ApiRide { Cities = cities, FirstName = "Jan", LastName = "Smit" };
            Assert.Equal(first, ride.FirstCity);
            Assert.Equal(last, ride.LastCity);
            // Name is expected with two spaces between the first and last name.
            Assert.Equal("Jan  Smit", ride.Name);
        }
    }
}
