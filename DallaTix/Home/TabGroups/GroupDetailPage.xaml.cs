/*
 * Shows one group passed to the constructor, raising a property-changed notice whenever Group is
 * replaced.
 */
using DallaTix.Objects.Groups;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaTix.Home.TabGroups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GroupDetailPage : BaseContentPage
    {
        private UIPGroup group;
        public UIPGroup Group
        {
            get => group;
            set
            {
                group = value;
                OnPropertyChanged(nameof(Group));
            }
        }
        public GroupDetailPage(UIPGroup group)
        {
            // Group is set before InitializeComponent, so it already holds the passed group when
            // the page's XAML content is built.
            Group = group;
            InitializeComponent();
        }
    }
}
