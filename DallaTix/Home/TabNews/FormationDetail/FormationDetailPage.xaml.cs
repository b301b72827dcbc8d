/*
 * Shows one formation's image, date, title and content, and pushes a web view page for its PDF
 * link when the PDF button is tapped.
 */
using System;
using Xamarin.Forms;

namespace DallaTix.Home.TabNews.FormationDetail
{
    public partial class FormationDetailPage : BaseContentPage
    {
        private Formation Form;

        public FormationDetailPage(Formation formation)
        {
            InitializeComponent();
            Form = formation;
            FormationImage.Source = formation.ImageSource;
            // A DateTime.MinValue date is treated as no date, so the label stays empty instead of
            // showing 01/01/0001.
            DateLabel.Text = formation.Date == DateTime.MinValue ? null : formation.Date.ToString("dd/MM/yyyy");
            TitleLabel.Text = formation.Title;
            ContentLabel.Text = formation.Content;
            BtnPdf.IsVisible = CheckPdfUrl(formation.UrlPdf);
        }

        private async void BtnPdf_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new WebViewPage(Form.UrlPdf));
        }
    }
}
