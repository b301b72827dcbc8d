/*
 * Declares a stored username and password pair, plus an operation to clear them.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DallaTix.Preferences
{
    public interface IPreferences
    {
        string Username { get; set; }
        string Password { get; set; }
        void Clear();
    }

}
