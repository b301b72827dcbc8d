using System;
using System.IO;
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
        static readonly ResourceManager strings = new ResourceManager("DallaTix.Languages.Lang", typeof(App).Assembly);

        public static string Lang(string key, params object[] args) => string.Format(strings.GetString(key), args);

        /// <summary>A new device: nothing stored by an earlier run.</summary>
        public static void NewDevice() =>
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "dallatix-tests", Guid.NewGuid().ToString()));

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
