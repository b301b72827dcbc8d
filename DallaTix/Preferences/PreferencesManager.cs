/*
 * Stores the username in the application's properties dictionary and the password in platform
 * secure storage, behind one shared instance. Reading the password moves any copy still held in
 * the properties dictionary into secure storage and deletes it there. Clear wipes the whole
 * properties dictionary and the secure password entry.
 */
using Xamarin.Forms;

namespace DallaTix.Preferences
{
    public class PreferencesManager : IPreferences
    {
        public const string USERNAME_KEY = "UsernameProp";
        public string Username { 
            get => GetPreference<string>(USERNAME_KEY);
            set => SetPreference(USERNAME_KEY, value);
        }

        public const string PASSWORD_KEY = "PasswordProp";
        public string Password
        {
            get => GetSecurePreference(PASSWORD_KEY);
            set => SetSecurePreference(PASSWORD_KEY, value);
        }

        public static IPreferences Instance = new PreferencesManager();

        public void Clear()
        {
            Application.Current.Properties.Clear();
            Xamarin.Essentials.SecureStorage.Remove(PASSWORD_KEY);
        }

        private string GetSecurePreference(string key)
        {
            // Blocks until the async read finishes; a missing key gives null, which triggers the
            // fallback to the properties dictionary below.
            var value = Xamarin.Essentials.SecureStorage.GetAsync(key).GetAwaiter().GetResult();
            if (value == null && Application.Current.Properties.ContainsKey(key))
            {
                value = (string)Application.Current.Properties[key];
                // Writing it back removes the properties entry, so later reads find the value in
                // secure storage instead.
                SetSecurePreference(key, value);
            }
            return value;
        }

        private void SetSecurePreference(string key, string value)
        {
            // The properties copy is dropped on every write, so a secured key never stays stored
            // in both places.
            Application.Current.Properties.Remove(key);
            if (value == null)
            {
                Xamarin.Essentials.SecureStorage.Remove(key);
            }
            else
            {
                Xamarin.Essentials.SecureStorage.SetAsync(key, value).GetAwaiter().GetResult();
            }
        }

        private T GetPreference<T>(string key)
        {
            if (Application.Current.Properties.ContainsKey(key))
            {
                // The cast throws if the stored value is not a T.
                return (T)Application.Current.Properties[key];
            }
            return default;
        }

        private void SetPreference<T>(string key, T value)
        {
            // Assigning null keeps the key with a null value, unlike the password setter, which
            // removes the secure entry.
            Application.Current.Properties[key] = value;
        }
    }
}
