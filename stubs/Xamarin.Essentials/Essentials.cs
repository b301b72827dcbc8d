// Stand-in of Xamarin.Essentials for this machine: the served netstandard build throws for every
// call the app makes. Secure storage is a file in the app's data folder, the version is read from
// the Android head's manifest, the browser shows the address it opens on the text screen, and the
// display is a plain phone screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Android.App.Activity activity, Android.OS.Bundle bundle) { }
    }

    /// <summary>
    /// Values are kept as plain JSON in a file, unlike Xamarin.Essentials on Android, which
    /// encrypts them with a key from the Android keystore.
    /// </summary>
    public static class SecureStorage
    {
        static string StorePath
        {
            get
            {
                var dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "android-stand-in", "secure");
                Directory.CreateDirectory(dir);
                return Path.Combine(dir, "SecureStorage.json");
            }
        }

        static Dictionary<string, string> Load() => File.Exists(StorePath)
            ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(StorePath))
            : new Dictionary<string, string>();

        public static Task<string> GetAsync(string key) => Task.FromResult(Load().TryGetValue(key, out var value) ? value : null);

        public static Task SetAsync(string key, string value)
        {
            var values = Load();
            values[key] = value;
            File.WriteAllText(StorePath, JsonConvert.SerializeObject(values));
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            var values = Load();
            var removed = values.Remove(key);
            File.WriteAllText(StorePath, JsonConvert.SerializeObject(values));
            return removed;
        }
    }

    public static class VersionTracking
    {
        static XElement Manifest => XDocument.Load(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml")).Root;
        static string Attribute(string name) => (string)Manifest.Attributes().First(a => a.Name.LocalName == name);

        public static string CurrentVersion => Attribute("versionName");
        public static string CurrentBuild => Attribute("versionCode");
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri)
        {
            Console.WriteLine($"[Browser] apre {uri}");
            return Task.CompletedTask;
        }
    }

    public static class DeviceDisplay
    {
        /// <summary>
        /// A fixed 1080 x 1920 display at density 2.75, where Xamarin.Essentials reads the device's
        /// real metrics.
        /// </summary>
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1080, 1920, 2.75);
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        public double Width { get; }
        public double Height { get; }
        public double Density { get; }
    }
}
