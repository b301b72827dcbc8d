/*
 * Shows a bindable list of conventions that is filled once, from the first HomeDataManager
 * convention-download event. Tapping an entry pushes a WebViewPage built from that convention's
 * PdfUrl.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaTix.Home.TabConventions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConventionsPage : BaseContentPage
    {
        public ObservableCollection<Convention> ConventionList
        {
            get => conventionList;
            set
            {
                conventionList = value;
                // The whole collection is replaced rather than edited, so this notification is
                // what makes bindings pick up the new instance.
                OnPropertyChanged(nameof(ConventionList));
            }
        }

        ObservableCollection<Convention> conventionList = new ObservableCollection<Convention>();

        public ConventionsPage()
        {
            InitializeComponent();
            HomeDataManager.OnConventionsDownload += OnConventionsDownload;
        }

        private void OnConventionsDownload(object sender, DownloadDataEventArgs args)
        {
            // Copies HomeDataManager's list into a fresh collection and assigns it through the
            // property, so the setter raises the change notification.
            ConventionList = new ObservableCollection<Convention>(HomeDataManager.ConventionList);
            // Unsubscribes after the first event, so later downloads no longer update this page.
            HomeDataManager.OnConventionsDownload -= OnConventionsDownload;
        }

        async void ConventionListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The cast requires every tapped item to be a Convention.
            Convention c = (Convention)e.Item;
            await Navigation.PushAsync(new WebViewPage(c.PdfUrl));
        }
    }
}
