/*
 * Shows the login form, fills it on each appearance from saved preferences or fixed debug values,
 * and submits it once automatically when both fields are filled. A submit checks the fields, then
 * awaits LoginServerRequest.Login while a loading indicator is shown. On success the user is
 * recorded in LoggedUser, subscribed to a topic, and the home tabs are pushed. Otherwise an error
 * alert is shown.
 */
using DallaTix.Home;
using DallaTix.Languages;
using DallaTix.Server;
using DallaTix.User;
using DallaTix.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaTix.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : BaseContentPage
    {
        string username;
        /// <summary>
        /// The setter raises OnPropertyChanged so anything bound to this property sees the new
        /// value.
        /// </summary>
        public string Username
        {
            get { return username; }
            set { username = value; OnPropertyChanged(); }
        }

        string password;
        public string Password
        {
            get { return password; }
            set { password = value; OnPropertyChanged(); }
        }


        public LoginPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts true so the first appearance with saved credentials logs in without a tap. It is
        /// cleared after a successful login, so coming back to this page does not log in again.
        /// </summary>
        private bool autoLogin = true;

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so any text the user typed before leaving the page is
            // replaced.
            Username = AppConfig.DebugMode ? "DEBUG_USERNAME" : Preferences.Username;
            Password = AppConfig.DebugMode ? "DEBUG_PASSWORD" : Preferences.Password;

            if (!string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(Password) && autoLogin)
            {
                // Calls the async void handler directly, so OnAppearing returns without waiting
                // for the login to finish.
                ButtonLogin_Clicked(this, new System.EventArgs());
            }
        }

        async void ButtonLogin_Clicked(object sender, System.EventArgs e)
        {
            var check = CheckFields();

            if (check.Item1)
            {
                UserDialog.ShowLoading(Lang.LoginInProgress);
                var response = await LoginServerRequest.Login(Username, Password);
                UserDialog.HideLoading();

                if (response.Status)
                {
                    // The user is stored before subscribing and before navigating, so the home
                    // page finds them logged in.
                    LoggedUser.Instance.Login(Username, Password, response.Model);
                    LoggedUser.Instance.SubscribeToTopic();
                    autoLogin = false;
                    await Navigation.PushAsync(new HomeTabbedPage());
                }
                else
                {
                    await ShowErrorAlert(response.Error.Message);
                }
            }
            else
            {
                await ShowErrorAlert(check.Item2);
            }
        }

        void ButtonLoginNoAccount_Clicked(object sender, System.EventArgs e)
        {
            Logger.Print("Button Login No Account Clicked");
        }

        (bool, string) CheckFields()
        {
            // Username is checked first: if both fields are empty, only the username error is
            // reported.
            if (string.IsNullOrEmpty(Username))
                return (false, string.Format(Lang.EmptyFieldError, Lang.Username));
            else if (string.IsNullOrEmpty(Password))
                return (false, string.Format(Lang.EmptyFieldError, Lang.Password));

            // The message is null when the fields are valid and is read only on failure.
            return (true, null);
        }
    }
}
