/*
 * Shows one news item's image, date, title, subtitle and content, and a PDF button that pushes a
 * web view page for the item's PDF link; the button appears only when CheckPdfUrl accepts that
 * link.
 */
using DallaTix.Languages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaTix.Home.TabNews.NewsDetail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewsDetailPage : BaseContentPage
    {
        /// <summary>
        /// Kept so the click handler can read the PDF link after construction.
        /// </summary>
        private News News;

        public NewsDetailPage(News news)
        {
            // Must run first, since it creates the named controls assigned below.
            InitializeComponent();

            this.News = news;

            // Image
            NewsImage.Source = news.ImageSource;

            // Date
            DateLabel.Text = news.Date.ToString("dd/MM/yyyy");

            // Title
            TitleLabel.Text = news.Title;

            // Subtitle
            SubtitleLabel.Text = news.Subtitle;

            // Content
            ContentLabel.Text = news.Content;

            // Pdf
            BtnPdf.IsVisible = CheckPdfUrl(news.UrlPdf);
        }

        /// <summary>
        /// An event handler must return void, so it is async void rather than returning a Task.
        /// </summary>
        async void BtnPdf_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new WebViewPage(News.UrlPdf));
        }
    }
}
