/*
 * Fills the page from one announcement and shows a button that opens its PDF link in a web view
 * page, visible only when CheckPdfUrl accepts that link.
 */
using System;
using DallaTix.Languages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaTix.Home.TabNews.AnnouncementDetail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AnnouncementDetailPage : BaseContentPage
    {
        /// <summary>
        /// Kept so the click handler can reach the PDF link.
        /// </summary>
        Announcement Ann;

        public AnnouncementDetailPage(Announcement announcement)
        {
            InitializeComponent();
            Ann = announcement;
            
            AnnouncementImage.Source = announcement.ImageSource;
            DateLabel.Text = announcement.DetailDate;
            TitleLabel.Text = announcement.Title;
            ContentLabel.Text = announcement.Content;

            BtnPdf.IsVisible = CheckPdfUrl(announcement.UrlPdf);
          

        }

        async void BtnPdf_Clicked(object sender, EventArgs e)
        {
            // The page is pushed, so going back returns here.
            await Navigation.PushAsync(new WebViewPage(Ann.UrlPdf));
        }
    }
}
