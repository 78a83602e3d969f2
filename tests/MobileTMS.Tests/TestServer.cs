using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using MobileTMS.Server;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MobileTMS.Tests
{
    /// <summary>
    /// Starts the server stand-in on a free loopback port before any test, points the app's settings at it and
    /// keeps the app's data (its local database) in a temporary folder.
    /// </summary>
    static class TestServer
    {
        public static Backend Backend;

        [ModuleInitializer]
        internal static void Start()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            listener.Stop();
            Environment.SetEnvironmentVariable("MOBILETMS_SERVER", url);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory("MobileTMS").FullName);
            Backend = Backend.Start(url);
        }
    }
}
