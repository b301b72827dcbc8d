/*
 * Shows one Service read-only by copying its fields into the page's controls at construction; the
 * PDF button, when shown, pushes a WebViewPage for the item's PDF address.
 */
using System;
using DallaTix.Languages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaTix.Home.TabNews.ServiceDetail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServiceDetailPage : BaseContentPage
    {
        /// <summary>
        /// Kept so the click handler can still reach UrlPdf.
        /// </summary>
        private Service Serv { get; set; }

        public ServiceDetailPage(Service service)
        {
            InitializeComponent();

            Serv = service;

            ServiceImage.Source = service.ImageSource;
            // Day first, two digits, then month, then four-digit year.
            DateLabel.Text = service.Date.ToString("dd/MM/yyyy");
            TitleLabel.Text = service.Title;
            SubtitleLabel.Text = service.Subtitle;
            ContentLabel.Text = service.Content;

            // The button stays hidden unless CheckPdfUrl accepts UrlPdf.
            BtnPdf.IsVisible = CheckPdfUrl(service.UrlPdf);
        }

        async void BtnPdf_Clicked(object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new WebViewPage(Serv.UrlPdf));
        }
    }
}
