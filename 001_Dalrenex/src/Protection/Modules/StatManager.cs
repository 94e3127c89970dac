using System;
using System.Net;
using System.Threading;
using log4net;

namespace Dalrenex.Protection.Modules
{
    /// <summary>
    /// Reports one start of the program to the statistics address of the settings, off the
    /// calling thread; a failure is only logged.
    /// </summary>
    public static class StatManager
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(StatManager));

        public static void SendStats(string serial, bool connected)
        {
            var address = string.Format("{0}?serial={1}&connected={2}", Properties.Settings.Default.statisticsAddress,
                Uri.EscapeDataString(serial), connected);
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    using (var client = new WebClient())
                    {
                        client.DownloadString(address);
                    }
                }
                catch (Exception e)
                {
                    Log.Warn("Cannot send the statistics", e);
                }
            });
        }
    }
}
