/*
 * Displays the logged-in user's profile through read-only properties for the page's XAML, each
 * read from the shared LoggedUser instance. It also shows the app version, offers a command that
 * opens an external site, and has a handler that opens the QR code page.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaTix.Home.TabProfile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfilePage : BaseContentPage
    {
        /// <summary>
        /// Joins name and surname with one space between them.
        /// </summary>
        public string CompleteName => $"{User.LoggedUser.Instance.Name} {User.LoggedUser.Instance.Surname}";
        public string EmailText => User.LoggedUser.Instance.Email;
        public string CompanyText => User.LoggedUser.Instance.Company;
        public string MerceologicGroup => User.LoggedUser.Instance.MerceologicGroup;
        public string UnionRoleText => User.LoggedUser.Instance.SolvarelRoles;
        public string UipReferrerText => User.LoggedUser.Instance.UipReferrer;
        public string UipGroupsText => User.LoggedUser.Instance.UipGroups;
        /// <summary>
        /// With version 1.2 and build 34, this gives "Ver 1.2 (34)".
        /// </summary>
        public string Version => $"Ver {Xamarin.Essentials.VersionTracking.CurrentVersion} ({Xamarin.Essentials.VersionTracking.CurrentBuild})";

        public ICommand OpenValviRelSite { get; }

        public ProfilePage ()
        {
            OpenValviRelSite = new Command(() =>
            {
                // The returned task is not awaited, so the command returns without waiting for the
                // browser.
                Xamarin.Essentials.Browser.OpenAsync("https://www.vendor-site.example/it/");
            });
            InitializeComponent ();
        }

        private void QrCodeItem_Clicked(object sender, EventArgs e)
            => Navigation.PushAsync(new QrCodePage());
    }
}
