// Stand-in of Xamarin.Forms' Android activity: it loads the app, tells pages when they come on
// top or leave it, as Android's renderers do, draws the page on top as text and passes taps and
// typing to its elements.
using System.IO;
using Android.App;
using Android.OS;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        Application application;
        Page shown;
        Page shownTab;
        PageRenderer renderer;

        protected void LoadApplication(Application application)
        {
            this.application = application;
            application.SendStart();
            Looper.MainLooper.Post(_ => UpdateAppearing(), null);
        }

        protected override void OnStop()
        {
            base.OnStop();
            application?.SendSleep();
        }

        public override void OnBackPressed()
        {
            if (application?.MainPage?.SendBackButtonPressed() != true)
                base.OnBackPressed();
            UpdateAppearing();
        }

        public override void OnDrawScreen(TextWriter screen)
        {
            UpdateAppearing();
            renderer = new PageRenderer(TopPage());
            renderer.Draw(screen);
        }

        public override void OnTextInput(string line)
        {
            renderer?.Input(line);
            Looper.MainLooper.Post(_ => UpdateAppearing(), null);
        }

        Page TopPage()
        {
            var page = application?.MainPage;
            if (page == null)
                return null;
            if (page.Navigation.ModalStack.Count > 0)
                page = page.Navigation.ModalStack[page.Navigation.ModalStack.Count - 1];
            return page is NavigationPage navigation ? navigation.CurrentPage : page;
        }

        /// <summary>Sends Disappearing to the page that left the top and Appearing to the new one.</summary>
        void UpdateAppearing()
        {
            var top = TopPage();
            if (top != shown)
            {
                shown?.SendDisappearing();
                shown = top;
                shownTab = (top as TabbedPage)?.CurrentPage;
                top?.SendAppearing();
            }
            else if (top is TabbedPage tabs && tabs.CurrentPage != shownTab)
            {
                shownTab?.SendDisappearing();
                shownTab = tabs.CurrentPage;
                shownTab?.SendAppearing();
            }
        }
    }
}
