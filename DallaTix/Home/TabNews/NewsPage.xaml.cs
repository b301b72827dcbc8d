/*
 * Shows the downloaded info items, filtered by five category flags and sorted newest first. Items
 * arrive once through the HomeDataManager.OnNewsDownload event, whose handler copies the full list
 * and builds the visible collection. Each flag setter rebuilds NewsList, and the NewsList setter
 * raises a property change so bound views refresh. Tapping an item opens a detail page picked by
 * its InfoType, and the filter item opens a FilterPage that receives this page.
 */
using DallaTix.Home.TabNews.AnnouncementDetail;
using DallaTix.Home.TabNews.FormationDetail;
using DallaTix.Home.TabNews.NewsDetail;
using DallaTix.Home.TabNews.ServiceDetail;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaTix.Home.TabNews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewsPage : BaseContentPage
    {
        /// <summary>
        /// Stays empty until the download event fires, so any rebuild before then shows an empty
        /// list.
        /// </summary>
        List<Info> AllInfoList = new List<Info>();

        ObservableCollection<Info> newsList = new ObservableCollection<Info>();
        /// <summary>
        /// UpdateList assigns a whole new collection instead of changing this one, so this setter's
        /// change notification is what refreshes the binding.
        /// </summary>
        public ObservableCollection<Info> NewsList
        {
            set
            {
                newsList = value;
                OnPropertyChanged("NewsList");
            }
            get
            {
                return newsList;
            }
        }

        bool newsChecked = true;
        /// <summary>
        /// Like the other four flags, the setter rebuilds the list on every assignment, even an
        /// unchanged one, and raises no change notification for the flag itself.
        /// </summary>
        public bool NewsChecked
        {
            set
            {
                newsChecked = value;
                UpdateList();
            }
            get
            {
                return newsChecked;
            }
        }

        bool eventChecked = true;
        public bool EventChecked
        {
            set
            {
                eventChecked = value;
                UpdateList();
            }
            get
            {
                return eventChecked;
            }
        }

        bool formationChecked = true;
        public bool FormationChecked
        {
            set
            {
                formationChecked = value;
                UpdateList();
            }
            get
            {
                return formationChecked;
            }
        }

        bool servicesChecked = true;
        public bool ServicesChecked
        {
            set
            {
                servicesChecked = value;
                UpdateList();
            }
            get
            {
                return servicesChecked;
            }
        }

        bool announcementChecked = true;
        public bool AnnouncementChecked
        {
            set
            {
                announcementChecked = value;
                UpdateList();
            }
            get
            {
                return announcementChecked;
            }
        }
            

        public NewsPage()
        {
            InitializeComponent();

            // The handler unsubscribes after its first call, so only the first download reaches
            // this page.
            HomeDataManager.OnNewsDownload += OnNewsDownload;
        }

        private void OnNewsDownload(object sender, DownloadDataEventArgs args)
        {
            AllInfoList = HomeDataManager.GetInfoList();
            UpdateList();

            HomeDataManager.OnNewsDownload -= OnNewsDownload;
        }

        private async void NewsListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            Info info = (Info)e.Item;
            // If InfoType matches no case below, this empty Page is the one pushed.
            Page page = new Page();

            switch (info.InfoType)
            {
                    case InfoType.FORMATION:
                        page = new FormationDetailPage((Formation)info);
                    break;
                    case InfoType.NEWS:
                    // EVENT items are cast to News and share the news detail page; each cast
                    // requires the item's runtime type to match its InfoType.
                    case InfoType.EVENT:
                        page = new NewsDetailPage((News)info);
                    break;
                    case InfoType.SERVICE:
                        page = new ServiceDetailPage((Service)info);
                    break;
                    case InfoType.ANNOUNCEMENTS:
                        page = new AnnouncementDetailPage((Announcement)info);
                    break;
            }

            await Navigation.PushAsync(page);
        }

        void UpdateList()
        {
            List<Info> toShowList = new List<Info>();
            if(NewsChecked)
            {
                toShowList.AddRange(FilterList(InfoType.NEWS));
            }

            if (EventChecked)
            {
                toShowList.AddRange(FilterList(InfoType.EVENT));
            }

            if (FormationChecked)
            {
                toShowList.AddRange(FilterList(InfoType.FORMATION));
            }

            if (ServicesChecked)
            {
                toShowList.AddRange(FilterList(InfoType.SERVICE));
            }

            if (AnnouncementChecked)
            {
                toShowList.AddRange(FilterList(InfoType.ANNOUNCEMENTS));
            }

            // The arguments are swapped in the comparison, so a later Date sorts first; List.Sort
            // is unstable, so items with equal dates may come in any order.
            toShowList.Sort((Info prev, Info next) => next.Date.CompareTo(prev.Date));

            NewsList = new ObservableCollection<Info>(toShowList);
        }

        List<Info> FilterList(InfoType infoType)
        {
            // Scans the full list once for each enabled category, so up to five passes per
            // rebuild.
            return AllInfoList.Where((info) => info.InfoType == infoType).ToList();
        }

        void FilterItem_Clicked(object sender, System.EventArgs e)
        {
            // The push is not awaited.
            Navigation.PushAsync(new FilterPage(this));
        }
    }
}
