using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using DallaTix.Server;
using System.Resources;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DallaTix.Tests
{
    /// <summary>
    /// Starts the app as the Android stand-in's launcher does, types the given lines on its text
    /// screen and returns all that the screen showed.
    /// </summary>
    public static class AppRunner
    {
        public static readonly string BaseUrl;

        /// <summary>The web API stand-in, on a free port of this machine, for every test.</summary>
        static AppRunner()
        {
            var port = FreePort();
            new ApiServer(port, Path.Combine(AppContext.BaseDirectory, "data")).Start();
            BaseUrl = $"http://127.0.0.1:{port}{ApiServer.ApiPath}";
            Environment.SetEnvironmentVariable("DALLATIX_BASE_URL", BaseUrl);
        }

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        static readonly ResourceManager strings = new ResourceManager("DallaTix.Languages.Lang", typeof(App).Assembly);

        public static string Lang(string key, params object[] args) => string.Format(strings.GetString(key), args);

        /// <summary>A new device: nothing stored by an earlier run.</summary>
        public static void NewDevice() =>
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "dallatix-tests", Guid.NewGuid().ToString()));

        public static string LogIn(string username = "mario.rossi", string password = "Prova2026!", params string[] then) =>
            Run(new[] { "1 " + username, "2 " + password, "3" }.Concat(then).ToArray());

        public static string Run(params string[] lines)
        {
            var input = Console.In;
            var output = Console.Out;
            var screen = new StringWriter();
            Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
            Console.SetOut(screen);
            try
            {
                Android.App.Launcher.Run(typeof(DallaTix.Droid.MainActivity).Assembly);
            }
            finally
            {
                Console.SetIn(input);
                Console.SetOut(output);
            }
            return screen.ToString();
        }
    }
}
