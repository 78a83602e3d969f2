/*
 * Exercises the driver side of the app end to end: login and the password reset link, saving
 * today's ride to the local SQLite database, the rides, ride detail and leave pages, order
 * actions, the ride thumbnail and ticket photos. Scripted runs go through Phone.Run and are
 * checked against the output text. The local database, Settings.Current and the test server's JSON
 * data are inspected directly afterwards. Tests call NewDevice where they need to start from a
 * fresh device, and one test calls APIHelper directly with fixed dates.
 */
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using MobileTMS.Logistics.Services;
using MobileTMS.Views.Logistics;
using SQLite;
using SYTEVIO.ApiModels;
using Xamarin.Forms;
using Xunit;
using Zalvalia.Mobile;
using static MobileTMS.Tests.Phone;

namespace MobileTMS.Tests
{
    public class LogisticsTests
    {
        /// <summary>
        /// Finds one user object in the test server's JSON by Username; Single throws unless
        /// exactly one matches.
        /// </summary>
        static JsonNode Driver(string name) => TestServer.Backend.Data["users"].AsArray().Single(u => (string)u["Username"] == name);

        [Fact]
        public void LoginStoresTheUserOrAlertsAndLinksToPasswordReset()
        {
            // A wrong password must give the login-failure alert. Tapping lostpassword must open
            // User/ResetPassword under the server address taken from MOBILETMS_SERVER.
            var output = Run([.. Login("jan", "fout"), "tap lostpassword"]);
            Assert.Contains("[alert] Inloggen mislukt: Gebruikersnaam of wachtwoord onjuist.", output);
            Assert.Contains("[open] " + Environment.GetEnvironmentVariable("MOBILETMS_SERVER") + "User/ResetPassword", output);
            Assert.StartsWith("== LoginPage ==", Shown(output));

            // A right login must show the main page and leave the password in both the database
            // user and Settings.Current, with an access token stored.
            Assert.StartsWith("== LogisticsMainPage ==", Shown(Run(Login("jan", "welkom01"))));
            var user = App.Database.GetUser();
            Assert.Equal(("jan", "welkom01"), (user.Username, user.Password));
            Assert.NotNull(user.Access_Token);
            Assert.Equal("welkom01", Settings.Current.Password);
        }

        [Fact]
        public void MainPageSavesTodaysRideAndOpensItsPages()
        {
            NewDevice();
            Run(Login("jan", "welkom01"));
            // The ride, its detail and the user's RideId must come from the server's data for this
            // user.
            Assert.Equal(1, App.Database.GetUser().RideId);
            Assert.Equal("Route Noord", App.Database.GetRides("jan").Single().RideDetailName);
            Assert.Equal("Zwolle", App.Database.GetRideDetails(3).Single().Name);
            // Opens its own SQLiteConnection on the database file under XDG_DATA_HOME, so the
            // check sees what was actually written rather than the app's own view of it.
            var stored = new SQLiteConnection(Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "MobileTMS.db3"));
            Assert.Equal(new[] { 11, 12 }, stored.Table<RideAction>().Where(action => action.RideId == 1).Select(action => action.Id));

            // Every page opened from the main page must lead back to it, and logoff must end on
            // LoginPage with the stored password cleared.
            var output = Run([.. Login("jan", "welkom01"), "tap rides", "tap back", "tap leaves", "tap back", "tap photo", "tap backButton", "tap logoff"]);
            Assert.Equal(new[] { "LogisticsMainPage", "RidesPage", "LogisticsMainPage", "LeavesPage", "LogisticsMainPage", "ColdstorePhotoPage", "LogisticsMainPage", "LoginPage" }, PagesShown(output).TakeLast(8));
            Assert.Equal(string.Empty, Settings.Current.Password);

            // Going offline on the rides page and backing out must keep the saved ride, so the
            // main page still shows and the database still holds the route.
            Assert.StartsWith("== LogisticsMainPage ==", Shown(Run([.. Login("jan", "welkom01"), "tap rides", Offline, "tap back"])));
            Assert.Equal("Route Noord", App.Database.GetRides("jan").Single().RideDetailName);
        }

        [Fact]
        public void RidesPageShowsTheNextToursOrClosesOnADateComment()
        {
            NewDevice();
            // Each "tap #n" opens the n-th listed tour. Each detail prints a departure label as
            // dd-MM-yyyy HH:mm, and these dates must be after today, strictly rising and fall on
            // Monday, Wednesday or Friday.
            var output = Run([.. Login("jan", "welkom01"), "tap rides", "tap #1", "tap back", "tap #2", "tap back", "tap #3"]);
            var dates = Regex.Matches(output, "label departure \"(.+)\"").Select(m => DateTime.ParseExact(m.Groups[1].Value, "dd-MM-yyyy HH:mm", null)).ToList();
            Assert.Equal(3, dates.Count);
            Assert.True(DateTime.Today < dates[0] && dates[0] < dates[1] && dates[1] < dates[2]);
            Assert.All(dates, date => Assert.Contains(date.DayOfWeek, new[] { DayOfWeek.Monday, DayOfWeek.Wednesday, DayOfWeek.Friday }));

            // The second user's rides page must list exactly one tappable entry.
            Assert.Single(Regex.Matches(Shown(Run([.. Login("piet", "welkom02"), "tap rides"])), "tappable"));

            // The third user goes offline before any rides are stored. Each rides tap must give
            // the no-rides-today alert and stay on the main page, so two taps give two alerts.
            output = Run([.. Login("kees", "welkom03"), Offline, "tap rides", "tap rides"]);
            Assert.Equal(2, Regex.Matches(output, "\\[alert\\] Geen rondjes voor vandaag").Count);
            Assert.StartsWith("== LogisticsMainPage ==", Shown(output));
        }

        [Fact]
        public void NextTourDayJoinsTheSchedulesAndSkipsSunday()
        {
            // The two schedules are joined. From a Monday at 07:30, the Wednesday schedule gives
            // the Wednesday two days later at the same time. From a Saturday, the answer is the
            // following Wednesday, not that Saturday, so the start day itself never counts even
            // when it is scheduled.
            var days = new[] { new ApiDayOfWeek { Wednesday = true }, new ApiDayOfWeek { Saturday = true } };
            Assert.Equal(new DateTime(2026, 12, 16, 7, 30, 0), APIHelper.GetNextDayAppearance(days, new DateTime(2026, 12, 14, 7, 30, 0)));
            Assert.Equal(new DateTime(2026, 12, 23), APIHelper.GetNextDayAppearance(days, new DateTime(2026, 12, 19)));
            // With Monday to Saturday scheduled, a start on a Saturday gives the Monday two days
            // later.
            var weekdays = new[] { new ApiDayOfWeek { Monday = true, Tuesday = true, Wednesday = true, Thursday = true, Friday = true, Saturday = true } };
            Assert.Equal(new DateTime(2026, 12, 21), APIHelper.GetNextDayAppearance(weekdays, new DateTime(2026, 12, 19)));
        }

        [Fact]
        public void RideDetailShowsTheTappedTourAndTogglesTheTorch()
        {
            // Tapping takePhoto twice must switch the torch on and then off, in that order in the
            // output.
            var output = Run([.. Login("piet", "welkom02"), "tap rides", "tap #1", "tap takePhoto", "tap takePhoto"]);
            Assert.Equal("Route Zuid", Label(output, "name"));
            Assert.Equal("04:00:00", Label(output, "duration"));
            Assert.Matches("\\[torch\\] on(.|\\n)*\\[torch\\] off", output);
        }

        [Fact]
        public void LeavesPageShowsTheBalanceAndStoresANewRequest()
        {
            var output = Run([.. Login("jan", "welkom01"), "tap leaves"]);
            // Remaining days must equal an allowance of 25 minus the used days. For example, 7.5
            // used must leave 17.5.
            decimal used = decimal.Parse(Label(output, "leaveDays")), remaining = decimal.Parse(Label(output, "remainingDays"));
            Assert.Equal(25 - used, remaining);
            Assert.Equal(("8", "2"), (Label(output, "recoveryHours"), Label(output, "overdueHours")));
            Assert.Equal(new[] { "2026-01", "2026-02" }, Regex.Matches(Shown(output), "label date \"(.+)\"").Select(m => m.Groups[1].Value));

            // The request runs Monday through Wednesday and counts both ends, which makes three
            // days. After saving, the app must return to LeavesPage with three more used days, and
            // the server's user JSON must hold a leave starting on that Monday.
            output = Run([.. Login("jan", "welkom01"), "tap leaves", "tap newButton", "type from 2026-12-21", "type to 2026-12-23", "tap save"]);
            Assert.Equal(new[] { "NewLeaveRequestPage", "LeavesPage" }, PagesShown(output).TakeLast(2));
            Assert.Equal((used + 3).ToString(), Label(output, "leaveDays"));
            Assert.Contains(Driver("jan")["Leaves"].AsArray(), leave => (DateTime)leave["StartTime"] == new DateTime(2026, 12, 21));

            // A user without leave data must get an alert instead of the balance.
            Assert.Contains("[alert] Geen verlofgegevens: Verlof", Run([.. Login("kees", "welkom03"), "tap leaves"]));
        }

        [Fact]
        public async Task OrderActionPerformsTheConfirmedActionOnTheServer()
        {
            // A run with no steps only brings up the app, so the views and services created below
            // have a running Application.
            Run();
            var ride = await new RidesService().GetTrip(1);
            var view = new OrderActionView { Ride = ride, RideAction = ride.Actions[1] };
            Assert.Equal(("Koelhuis Noord", "Utrecht", "2", "Vertrek melden"), (Text(view, "customer"), Text(view, "from"), Text(view, "reference"), Text(view, "actionName")));
            // This is a delegate, so each call reads the live IsDone flag of the second action of
            // ride 1 from the server JSON again.
            var done = () => (bool)TestServer.Backend.Data["rides"][0]["Actions"][1]["IsDone"];

            // A "no" answer must leave the action undone. After "yes", WaitFor polls until the
            // flag turns true, because the request completes asynchronously.
            Tap(view, "no");
            Assert.False(done());
            Tap(view, "yes");
            WaitFor(done);

            // Console output is captured to catch the alert. The unknown action id 99 must be
            // refused by the server and give the error alert.
            var dialogs = new StringWriter();
            var console = Console.Out;
            Console.SetOut(dialogs);
            view.RideAction = new ApiRideAction { Id = 99, Type = ride.Actions[0].Type };
            Tap(view, "yes");
            WaitFor(() => dialogs.ToString().Contains("[alert] Fout: De server heeft de actie geweigerd."));
            Console.SetOut(console);
        }

        /// <summary>
        /// Puts the answer on standard input before clicking, so the confirmation that follows can
        /// read it from there.
        /// </summary>
        static void Tap(OrderActionView view, string answer)
        {
            Console.SetIn(new StringReader(answer + "\n"));
            ((IButtonController)view.FindByName<Button>("action")).SendClicked();
        }

        static string Text(Element view, string name) => view.FindByName<Label>(name).Text;

        [Fact]
        public async Task ThumbnailAndLeaveItemShowTheirRideAndLeave()
        {
            Run();
            var thumbnail = new RideThumbnailView { Ride = await new RidesService().GetTrip(1) };
            // Ride 1 must show its ETA, stop 2 of 3, short city codes, the next action and the
            // partner text, with the stop type coloured #00A0E0.
            Assert.Equal(("10:15", "2/3", "UTR", "GRO", "Aankomst melden", "YOUR PRIMARY DRIVER"),
                (Text(thumbnail, "eta"), Text(thumbnail, "stopSequence"), Text(thumbnail, "fromno"), Text(thumbnail, "tono"), Text(thumbnail, "actionLabel"), Text(thumbnail, "hasPartner")));
            Assert.Equal(Color.FromHex("#00A0E0"), thumbnail.FindByName<Label>("stopType").BackgroundColor);
            thumbnail.Ride = await new RidesService().GetTrip(2);
            // Ride 2 has no ETA or pending action, so those labels must become empty and
            // stopNumber must carry the ride number.
            Assert.Equal(("", "R-1002", ""), (Text(thumbnail, "eta"), Text(thumbnail, "stopNumber"), Text(thumbnail, "actionLabel")));

            var leave = new LeaveItemView { Leave = new ApiLeave { StartTime = new DateTime(2026, 3, 2), EndTime = new DateTime(2026, 3, 6) } };
            // The end date is compared through ToShortDateString, so the check follows the current
            // culture.
            Assert.Equal(new DateTime(2026, 3, 6).ToShortDateString(), Text(leave, "endDate"));
        }

        [Fact]
        public void TicketPhotoIsSentForTheRidesTicket()
        {
            var output = Run([.. Login("jan", "welkom01"), "tap photo", "tap photo", "tap send"]);
            // The page must show ticket T-101, and the sent picture must equal placeholder.jpg
            // byte for byte under ticket 101.
            Assert.Equal("T-101", Label(output, "ticketNumber"));
            Assert.Contains("[alert] Foto: De foto is verzonden.", output);
            Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "placeholder.jpg")), TestServer.Backend.Signatures[101]);
        }
    }
}
