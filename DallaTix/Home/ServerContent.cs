/*
 * Downloads home-screen content from the server into static lists and reports each batch through a
 * static event. GetConventionsList fetches convention categories and then conventions, and raises
 * OnConventionsDownload when done. GetNewsList fetches formation categories, formations, service
 * categories, services, announcements, news categories and news one after another, and raises
 * OnNewsDownload when done. Each request URL is the configured base URL followed by a relative
 * path, and is sent through ServerRequest.Instance.Get. GetInfoList then merges the news,
 * formation, service and announcement lists for display.
 */
using DallaTix.Home.TabConventions;
using DallaTix.Home.TabNews;
using DallaTix.Server;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DallaTix.Home
{
    public class HomeDataManager
    {
        //setup links
        static string SERVER_URL => Utils.AppConfig.BASE_URL;
        const string CONVENTIONS_CATEGORY_URL = "cat-convenzioni/";
        const string CONVENTIONS_URL = "convenzioni/";
        const string FORMATIONS_CATEGORY_URL = "cat-formazione/";
        const string FORMATIONS_URL = "formazione/";
        const string SERVICES_CATEGORY_URL = "cat-servizi/";
        const string SERVICES_URL = "servizi/";
        const string ANNOUNCEMENTS_URL = "bandi/";
        const string NEWS_CATEGORY_URL = "cat-news/";
        const string NEWS_URL = "news/";

        /// <summary>
        /// The lists and events are static, so this instance and any other instance share the same
        /// data.
        /// </summary>
        public static HomeDataManager Instance = new HomeDataManager();

        /// <summary>
        /// Every list starts empty rather than null, so code that reads them before any download
        /// sees zero items.
        /// </summary>
        public static List<ConventionCategory> ConventionCategoryList = new List<ConventionCategory>();
        public static List<Convention> ConventionList = new List<Convention>();

        public static List<NewsCategory> NewsCategoryList = new List<NewsCategory>();
        public static List<News> NewsList = new List<News>();
        public static List<FormationCategory> FormationCategoryList = new List<FormationCategory>();
        public static List<Formation> FormationList = new List<Formation>();
        public static List<ServiceCategory> ServiceCategoryList = new List<ServiceCategory>();
        public static List<Service> ServiceList = new List<Service>();
        public static List<Announcement> AnnouncementList = new List<Announcement>();

        #region CONVENTIONS

        /// <summary>
        /// If the category request fails, the event fires with false, conventions are not
        /// requested, and both lists keep their previous contents. If only the conventions request
        /// fails, the categories are already replaced but ConventionList keeps its old items.
        /// </summary>
        public async Task GetConventionsList()
        {
            ConventionCategoryResponse conventionCategoryResponse = await GetConventionCategoryList();
            if (!conventionCategoryResponse.Status)
            {
                OnConventionsDownload?.Invoke(this, new DownloadDataEventArgs { DownloadResult = false });
                return;
            }
            ConventionCategoryList = ConventionCategory.GetConventionCategoryList(conventionCategoryResponse.Model.items);

            string queryUrl = string.Format("{0}{1}", SERVER_URL, CONVENTIONS_URL);

            var conventionsResponse = await ServerRequest.Instance.Get<ConventionsResponse>(queryUrl, null, true);
            if (conventionsResponse.Status)
            {
                ConventionList = Convention.GetConventionList(conventionsResponse.Model.items);
            }
            

            // The early return above means true here only when both requests succeeded.
            OnConventionsDownload?.Invoke(this, new DownloadDataEventArgs { DownloadResult = conventionsResponse.Status });
        }

        public async Task<ConventionCategoryResponse> GetConventionCategoryList()
        {
            string queryUrl = string.Format("{0}{1}", SERVER_URL, CONVENTIONS_CATEGORY_URL);

            return await ServerRequest.Instance.Get<ConventionCategoryResponse>(queryUrl, null, true);
        }

        #endregion

        #region FORMATION

        /// <summary>
        /// Despite the name, this runs seven requests in a fixed order and stops at the first
        /// failure. Lists filled before the failure are already replaced, and later ones keep old
        /// data. For example, if the services request fails, formation, formation-category and
        /// service-category lists are new, while services, announcements and news are left
        /// unchanged.
        /// </summary>
        public async Task GetNewsList()
        {
            FormationCategoryResponse formationCategoryResponse = await GetFormationCategoryList();
            if (!formationCategoryResponse.Status)
            {
                OnNewsDownload?.Invoke(this, new DownloadDataEventArgs { DownloadResult = false });
                return;
            }
            FormationCategoryList = FormationCategory.GetFormationCategoryList(formationCategoryResponse.Model.items);

            FormationResponse formationResponse = await GetFormationList();
            if (!formationResponse.Status)
            {
                OnNewsDownload?.Invoke(this, new DownloadDataEventArgs { DownloadResult = false });
                return;
            }
            FormationList = Formation.GetFormations(formationResponse.Model.items);


            ServiceCategoryResponse serviceCategoryResponse = await GetServiceCategoryList();
            if (!serviceCategoryResponse.Status)
            {
                OnNewsDownload?.Invoke(this, new DownloadDataEventArgs { DownloadResult = false });
                return;
            }
            ServiceCategoryList = ServiceCategory.GetServiceCategoryList(serviceCategoryResponse.Model.items);

            ServiceResponse servicesResponse = await GetServiceList();
            if (!servicesResponse.Status)
            {
                OnNewsDownload?.Invoke(this, new DownloadDataEventArgs { DownloadResult = false });
                return;
            }
            ServiceList = Service.GetServices(servicesResponse.Model.items);

            AnnouncementResponse announcementResponse = await GetAnnouncementList();
            if (!announcementResponse.Status)
            {
                OnNewsDownload?.Invoke(this, new DownloadDataEventArgs { DownloadResult = false });
                return;
            }
            AnnouncementList = Announcement.GetAnnouncements(announcementResponse.Model.items);

            NewsCategoryResponse newsCategoryResponse = await GetNewsCategoryList();
            if (!newsCategoryResponse.Status)
            {
                OnNewsDownload?.Invoke(this, new DownloadDataEventArgs { DownloadResult = false });
                return;
            }
            NewsCategoryList = NewsCategory.GetNewsCategoryList(newsCategoryResponse.Model.items);


            string queryUrl = string.Format("{0}{1}", SERVER_URL, NEWS_URL);

            // News items are requested only after the news categories have been stored.
            var newsResponse = await ServerRequest.Instance.Get<NewsResponse>(queryUrl, null, true);
            if (newsResponse.Status)
            {
                NewsList = News.GetNewsList(newsResponse.Model.items);
            }

            // Because every earlier failure returned early, true here means all seven requests
            // succeeded.
            OnNewsDownload?.Invoke(this, new DownloadDataEventArgs { DownloadResult = newsResponse.Status });
        }

        /// <summary>
        /// Each private helper returns the raw response, and the caller checks Status before
        /// touching Model.
        /// </summary>
        private async Task<FormationCategoryResponse> GetFormationCategoryList()
        {
            string queryUrl = string.Format("{0}{1}", SERVER_URL, FORMATIONS_CATEGORY_URL);

            return await ServerRequest.Instance.Get<FormationCategoryResponse>(queryUrl, null, true);
        }
        private async Task<FormationResponse> GetFormationList()
        {
            string queryUrl = string.Format("{0}{1}", SERVER_URL, FORMATIONS_URL);

            return await ServerRequest.Instance.Get<FormationResponse>(queryUrl, null, true);
        }

        private async Task<NewsCategoryResponse> GetNewsCategoryList()
        {
            string queryUrl = string.Format("{0}{1}", SERVER_URL, NEWS_CATEGORY_URL);

            return await ServerRequest.Instance.Get<NewsCategoryResponse>(queryUrl, null, true);
        }
        private async Task<ServiceCategoryResponse> GetServiceCategoryList()
        {
            string queryUrl = string.Format("{0}{1}", SERVER_URL, SERVICES_CATEGORY_URL);

            return await ServerRequest.Instance.Get<ServiceCategoryResponse>(queryUrl, null, true);
        }
        private async Task<ServiceResponse> GetServiceList()
        {
            string queryUrl = string.Format("{0}{1}", SERVER_URL, SERVICES_URL);

            return await ServerRequest.Instance.Get<ServiceResponse>(queryUrl, null, true);
        }
        private async Task<AnnouncementResponse> GetAnnouncementList()
        {
            string queryUrl = string.Format("{0}{1}", SERVER_URL, ANNOUNCEMENTS_URL);

            return await ServerRequest.Instance.Get<AnnouncementResponse>(queryUrl, null, true);
        }

        /// <summary>
        /// Builds a fresh list on each call, in the order news, formations, services,
        /// announcements. With 3 news, 2 formations, 0 services and 1 announcement, it returns 6
        /// items, with news at indices 0 to 2 and the announcement last. Adding or removing items
        /// in the result leaves the static lists unchanged, though the elements themselves are
        /// shared.
        /// </summary>
        public static List<Info> GetInfoList()
        {
            List<Info> infoList = new List<Info>();

            infoList.AddRange(NewsList);
            infoList.AddRange(FormationList);
            infoList.AddRange(ServiceList);
            infoList.AddRange(AnnouncementList);

            return infoList;
        }

        #endregion

        /// <summary>
        /// These are plain static delegate fields rather than events. Handlers attached with += are
        /// combined, while = replaces any handler already attached. Each one is invoked with the
        /// manager instance as sender.
        /// </summary>
        public static EventHandler<DownloadDataEventArgs> OnConventionsDownload;
        public static EventHandler<DownloadDataEventArgs> OnNewsDownload;
    }

    /// <summary>
    /// DownloadResult reports whether the whole sequence of requests for a batch succeeded.
    /// </summary>
    public class DownloadDataEventArgs : EventArgs
    {
        public bool DownloadResult { set; get; }
    }
}
