// Stand-in of Android's start of an app, compiled into the app's Android head: this machine needs
// a program's entry point where Android has its own runtime. It hands the app to the launcher.
static class AndroidEntryPoint
{
    static void Main() => Android.App.Launcher.Run(typeof(AndroidEntryPoint).Assembly);
}
