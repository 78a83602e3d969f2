// Stand-in for Acr.UserDialogs: dialogs print themselves on the device's console, and a confirmation reads its
// answer ("yes" or "no") as the next input line.
using System;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public class UserDialogs
    {
        public static UserDialogs Instance { get; } = new UserDialogs();

        public void Alert(string message, string title = null, string okText = null) => Console.WriteLine("[alert] " + title + ": " + message);

        /// <summary>
        /// This completes at once, while the library's task completes only after the user dismisses
        /// the alert.
        /// </summary>
        public Task AlertAsync(string message, string title = null, string okText = null)
        {
            Alert(message, title, okText);
            return Task.CompletedTask;
        }

        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null)
        {
            Console.WriteLine("[confirm] " + title + ": " + message + " (" + okText + "/" + cancelText + ")");
            return Task.FromResult(Console.ReadLine()?.Trim() == "yes");
        }

        public IDisposable Loading(string title = null)
        {
            Console.WriteLine("[loading] " + title);
            return new Hide();
        }

        class Hide : IDisposable
        {
            bool hidden;

            public void Dispose()
            {
                if (!hidden)
                    Console.WriteLine("[loading done]");
                hidden = true;
            }
        }
    }
}
