using System;
using System.Threading.Tasks;

namespace MobileTMS.Misc
{
    public class Threader
    {
        /// <summary>
        /// Runs the work on a pool thread; UI changes in it go back through Device.BeginInvokeOnMainThread.
        /// </summary>
        public void RunOffTheMainThread(Func<Task> work)
        {
            Task.Run(work);
        }
    }
}
