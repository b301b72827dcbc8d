// Stand-in of Xamarin.Forms' Android backend for this machine, which has no Android: Forms.Init
// gives Xamarin.Forms its platform (the Android stand-in's main loop, the system resources, and
// Application.Properties kept in a file), and FormsAppCompatActivity shows the app's pages on the
// text screen (see PageRenderer).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Newtonsoft.Json;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(Activity activity, Bundle bundle)
        {
            Device.PlatformServices = new AndroidPlatformServices();
            Device.Info = new AndroidDeviceInfo();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            DependencyService.Register<IDeserializer, Deserializer>();
        }

        /// <summary>Where the app keeps its files on this machine, as Android's files folder.</summary>
        internal static string FilesDir
        {
            get
            {
                var dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "android-stand-in", "files");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }

    class AndroidPlatformServices : IPlatformServices
    {
        static readonly HttpClient http = new HttpClient();

        public bool IsInvokeRequired => !Looper.MainLooper.IsMainThread;
        public string RuntimePlatform => Device.Android;
        /// <summary>
        /// Always light here, where Xamarin.Forms on Android follows the device's dark or light
        /// setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => Looper.MainLooper.Post(_ => action(), null);
        public Ticker CreateTicker() => new LooperTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "").ToLowerInvariant();
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 12;
                case NamedSize.Medium: return 16;
                case NamedSize.Large: return 20;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync(uri);
        public IIsolatedStorageFile GetUserStoreForApplication() => new FilesDirStorage();
        /// <summary>
        /// Only prints the address; Xamarin.Forms on Android starts an activity to view it.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine($"[Android] apre {uri}");

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => BeginInvokeOnMainThread(() =>
            {
                if (!callback())
                    timer.Dispose();
            }), null, interval, interval);
        }

        public void QuitApplication() => Environment.Exit(0);
        /// <summary>
        /// Always an empty size in this stub, where Xamarin.Forms measures the native view.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));
    }

    /// <summary>The app's files folder, where Xamarin.Forms caches downloaded images.</summary>
    class FilesDirStorage : IIsolatedStorageFile
    {
        static string Full(string path) => Path.Combine(Forms.FilesDir, path);

        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }

    /// <summary>A text screen has no frames: each animation step runs as soon as the main loop is free.</summary>
    class LooperTicker : Ticker
    {
        bool enabled;
        protected override void EnableTimer()
        {
            enabled = true;
            Looper.MainLooper.Post(Tick, null);
        }

        protected override void DisableTimer() => enabled = false;

        void Tick(object state)
        {
            if (!enabled)
                return;
            SendSignals(int.MaxValue);
            if (enabled)
                Looper.MainLooper.Post(Tick, null);
        }
    }

    /// <summary>A plain phone screen: 1080 x 1920 pixels at density 2.75.</summary>
    class AndroidDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(1080 / 2.75, 1920 / 2.75);
        public override double ScalingFactor => 2.75;
    }

    class SystemResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// An empty dictionary, so the system styles that Xamarin.Forms on Android supplies, such
        /// as Device.Styles.BodyStyle, are absent here.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>Keeps Application.Properties in a file of the app's files folder.</summary>
    class Deserializer : IDeserializer
    {
        static string StorePath => Path.Combine(Forms.FilesDir, "PropertyStore.forms");
        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            IDictionary<string, object> properties = File.Exists(StorePath)
                ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(StorePath))
                : null;
            return Task.FromResult(properties);
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            // Saved as JSON, where Xamarin.Forms writes this file with a DataContractSerializer.
            File.WriteAllText(StorePath, JsonConvert.SerializeObject(properties));
            return Task.CompletedTask;
        }
    }
}
