/*
 * Configures the home tab container: on Android its tabs sit at the bottom and swipe paging is
 * off, construction starts fetching conventions then news behind a loading dialog, and the back
 * button is swallowed.
 */
using Acr.UserDialogs;
using DallaTix.Languages;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;
using AndroidTabbedPage = Xamarin.Forms.PlatformConfiguration.AndroidSpecific.TabbedPage;
using AndroidToolbarPlacement = Xamarin.Forms.PlatformConfiguration.AndroidSpecific.ToolbarPlacement;

namespace DallaTix.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeTabbedPage : TabbedPage
    {
        public HomeTabbedPage()
        {
            this.InitializeComponent();
            this.InitAndroidTabbedPage();

            // The call is not awaited, so the constructor returns while the download is still
            // running.
            this.DownloadData();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        void InitAndroidTabbedPage()
        {
            AndroidTabbedPage.SetToolbarPlacement(this.On<Android>(), AndroidToolbarPlacement.Bottom);
            AndroidTabbedPage.SetIsSwipePagingEnabled(this.On<Android>(), false);
        }

        async void DownloadData()
        {
            UserDialogs.Instance.ShowLoading(Lang.DownloadInProgress);
            // The calls run in sequence, and the dialog stays up until both lists finish.
            await HomeDataManager.Instance.GetConventionsList();
            await HomeDataManager.Instance.GetNewsList();
            UserDialogs.Instance.HideLoading();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the press as handled, so nothing is popped.
            return true;
        }
    }
}
