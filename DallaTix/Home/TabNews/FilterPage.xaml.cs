/*
 * Lets the user switch five category flags of a given NewsPage on or off. Each toggle property
 * raises a change notification and writes its value straight through to the matching flag on that
 * page, so the page sees every change at once. The constructor copies the page's current flags
 * into the toggles.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DallaTix.Languages;

namespace DallaTix.Home.TabNews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterPage : BaseContentPage
    {
        /// <summary>
        /// Shared with the caller. Every toggle setter dereferences it, so it must be set before
        /// any toggle is assigned.
        /// </summary>
        NewsPage newsPage;

        bool newsToggled;
        public bool NewsToggled
        {
            get { return newsToggled; }
            // There is no equality check, so every assignment raises a notification and writes
            // through, even when the value is unchanged.
            set { newsToggled = value;  OnPropertyChanged("NewsToggled"); newsPage.NewsChecked = value; }
        }

        bool formationToggled;
        public bool FormationToggled
        {
            get { return formationToggled; }
            set { formationToggled = value; OnPropertyChanged("FormationToggled"); newsPage.FormationChecked = value; }
        }

        bool eventToggled;
        public bool EventToggled
        {
            get { return eventToggled; }
            set { eventToggled = value; OnPropertyChanged("EventToggled"); newsPage.EventChecked = value; }
        }

        bool servicesToggled;
        public bool ServicesToggled
        {
            get { return servicesToggled; }
            set { servicesToggled = value; OnPropertyChanged("ServicesToggled"); newsPage.ServicesChecked = value; }
        }

        bool announcementsToggled;
        public bool AnnouncementsToggled
        {
            get { return announcementsToggled; }
            set { announcementsToggled = value; OnPropertyChanged("AnnouncementsToggled"); newsPage.AnnouncementChecked = value; }
        }

        public FilterPage (NewsPage newsPage)
		{
            // Has to come first. The assignments below go through setters that write back to
            // newsPage.
            this.newsPage = newsPage;
            this.NewsToggled = newsPage.NewsChecked;
            this.FormationToggled = newsPage.FormationChecked;
            this.EventToggled = newsPage.EventChecked;
            this.ServicesToggled = newsPage.ServicesChecked;
            this.AnnouncementsToggled = newsPage.AnnouncementChecked;
            // The flags are already copied by the time the XAML components are created.
            InitializeComponent ();
		}
	}
}
