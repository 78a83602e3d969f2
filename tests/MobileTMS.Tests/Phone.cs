using Zalvalia.Mobile.iOS;

namespace MobileTMS.Tests
{
    /// <summary>
    /// Starts the app through its Main on the device stand-in, with the given lines as the device's input.
    /// </summary>
    static class Phone
    {
        public static string Run(params string[] lines)
        {
            var output = new StringWriter();
            var (input, console) = (Console.In, Console.Out);
            Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
            Console.SetOut(output);
            try
            {
                typeof(AppDelegate).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Console.SetIn(input);
                Console.SetOut(console);
            }
            return output.ToString();
        }

        /// <summary>
        /// What the device printed last: the page shown at the end, after any dialogs.
        /// </summary>
        public static string Shown(string output) => output.Substring(output.LastIndexOf("== "));

        public static string[] Login(string user, string password) => new[] { "tap transport", "type username " + user, "type password " + password, "tap login" };
    }
}
