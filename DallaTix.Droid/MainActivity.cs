/*
 * Launcher activity: after base setup it initializes Xamarin.Essentials, Xamarin.Forms and the
 * dialogs library with itself, and only then loads the shared App, whose pages need Forms.
 */
using Acr.UserDialogs;
using Android.App;
using Android.OS;

namespace DallaTix.Droid
{
    [Activity(Label = "DallaTix", MainLauncher = true)]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            Xamarin.Forms.Forms.Init(this, savedInstanceState);
            UserDialogs.Init(this);

            LoadApplication(new App());
        }
    }
}
