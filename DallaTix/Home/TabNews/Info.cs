using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DallaTix.Home.TabNews
{
    /// <summary>
    /// What every item of the news tab has: news, events, formations, services and announcements.
    /// </summary>
    public class Info
    {
        public int Id { get; set; }
        public string Link { get; set; }
        public string Title { get; set; }
        public DateTime Date { get; set; }
        public string UrlPdf { get; set; }
        public string Content { get; set; }
        public string ImageLink { get; set; }
        public List<int> Categories { get; set; }
        public InfoType InfoType { get; set; }

        public ImageSource ImageSource => GetImageSource(ImageLink);
        public string CategoryName => Category?.Name;
        public ImageSource CategoryImageSource => Category?.ImageSource;
        public bool CategoryHasImage => CategoryImageSource != null;

        /// <summary>
        /// The item's category, looked up in the category list of its kind; announcements have none.
        /// </summary>
        protected virtual Category Category => null;

        protected Info(InfoModel model, InfoType infoType)
        {
            Id = model.id;
            Link = model.link;
            Title = model.title;
            try
            {
                // Uses the device culture; an unparsable or missing date falls back to
                // DateTime.MinValue, which then prints as 01/01/0001 in DetailDate.
                Date = Convert.ToDateTime(model.date);
            }
            catch (Exception)
            {
                Date = DateTime.MinValue;
            }
            UrlPdf = model.url_pdf;
            Content = model.content;
            ImageLink = model.post_thumbnail;
            Categories = model.categories ?? new List<int>();
            InfoType = infoType;
        }

        /// <summary>
        /// A missing image comes as null, empty or "false"; only an absolute address gives a source.
        /// </summary>
        public static ImageSource GetImageSource(string link)
        {
            return Uri.TryCreate(link, UriKind.Absolute, out var uri) ? ImageSource.FromUri(uri) : null;
        }
    }

    /// <summary>
    /// The fields that every item of the list feeds has. Property names must match the feed's
    /// JSON keys.
    /// </summary>
    public class InfoModel
    {
        public int id { get; set; }
        public string link { get; set; }
        public string title { get; set; }
        public string date { get; set; }
        public string content { get; set; }
        public string post_thumbnail { get; set; }
        public string url_pdf { get; set; }
        public List<int> categories { get; set; }
    }
}
