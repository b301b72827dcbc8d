/*
 * Starts the app on the login page, inside a navigation page so that further pages can be pushed
 * onto it.
 */
using DallaTix.Login;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            MainPage = new NavigationPage(new LoginPage());
        }
    }
}
