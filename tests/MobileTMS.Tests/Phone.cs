using System.Text.RegularExpressions;
using SQLite;
using Xunit;
using Zalvalia.Mobile;
using Zalvalia.Mobile.iOS;

namespace MobileTMS.Tests
{
    /// <summary>
    /// Starts the app through its Main on the device stand-in, with the given lines as the device's input; an
    /// Action among them runs when the device comes to read it.
    /// </summary>
    static class Phone
    {
        public static string Run(params object[] steps)
        {
            var output = new StringWriter();
            var (input, console) = (Console.In, Console.Out);
            Console.SetIn(new Script(steps));
            Console.SetOut(output);
            try
            {
                typeof(AppDelegate).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Console.SetIn(input);
                Console.SetOut(console);
                Connect(server);
            }
            return output.ToString();
        }

        /// <summary>
        /// A step that takes the device off the network until the run ends: the app's address points at a closed port.
        /// </summary>
        public static readonly Action Offline = () => Connect("http://127.0.0.1:1/");

        static readonly string server = Environment.GetEnvironmentVariable("MOBILETMS_SERVER");

        static void Connect(string server)
        {
            Environment.SetEnvironmentVariable("MOBILETMS_SERVER", server);
            MobileTMS.Api.Coldstore.ApiClient.Disconnect();
            MobileTMS.Api.Logistics.ApiClient.Disconnect();
        }

        /// <summary>
        /// What the device printed last: the page shown at the end, after any dialogs.
        /// </summary>
        public static string Shown(string output) => output.Substring(output.LastIndexOf("== "));

        class Script(object[] steps) : TextReader
        {
            readonly Queue<object> steps = new(steps);

            public override string ReadLine()
            {
                object step;
                while (steps.TryDequeue(out step) && step is Action action)
                    action();
                return step as string;
            }
        }

        /// <summary>
        /// Empties the app's local database (made on first use), as on a device where no one has logged in yet.
        /// </summary>
        public static void NewDevice()
        {
            App.Database.GetUsers();
            using var database = new SQLiteConnection(Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "MobileTMS.db3"));
            foreach (var table in new[] { "User", "Ride", "RideEntry", "RideAction" })
                database.Execute("DELETE FROM " + table);
        }

        public static string[] Login(string user, string password) => new[] { "tap transport", "type username " + user, "type password " + password, "tap login" };

        /// <summary>
        /// The names of the pages printed, in order.
        /// </summary>
        public static string[] PagesShown(string output) => Regex.Matches(output, "== (\\w+) ==").Select(match => match.Groups[1].Value).ToArray();

        /// <summary>
        /// The text of the label with that name in the last page printed.
        /// </summary>
        public static string Label(string output, string name) => Regex.Matches(Shown(output), "label " + name + " \"(.*)\"").Last().Groups[1].Value;

        /// <summary>
        /// Waits for what an async handler does off the main thread.
        /// </summary>
        public static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 500 && !done(); i++)
                Thread.Sleep(20);
            Assert.True(done());
        }
    }
}
