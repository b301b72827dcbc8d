/*
 * Shows the groups held in AppConfig.Groups and opens a detail page for the tapped one.
 */
using Xamarin.Forms;
using System.Collections.ObjectModel;
using DallaTix.Objects.Groups;
using DallaTix.Utils;

namespace DallaTix.Home.TabGroups
{
    public partial class GroupsPage : BaseContentPage
    {
        /// <summary>
        /// Each read copies AppConfig.Groups into a new collection, so later changes show only on a
        /// fresh read.
        /// </summary>
        public ObservableCollection<UIPGroup> Groups => new ObservableCollection<UIPGroup>(AppConfig.Groups);

        public GroupsPage()
        {
            InitializeComponent();
        }

        void GroupsListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            Navigation.PushAsync(new GroupDetailPage(e.Item as UIPGroup));
        }
    }
}
