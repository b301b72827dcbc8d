// Stand-in of Acr.UserDialogs, which is not served here: the dialogs that the app calls, shown on
// the Android stand-in's text screen. An alert is closed at once by its button.
using System;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        Task AlertAsync(string message, string title = null, string okText = null);
        void ShowLoading(string title = null);
        void HideLoading();
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; } = new TextUserDialogs();

        /// <summary>Android dialogs need the activity on top; the text screen needs nothing of it.</summary>
        public static void Init(Android.App.Activity activity) { }
    }

    class TextUserDialogs : IUserDialogs
    {
        public Task AlertAsync(string message, string title = null, string okText = null)
        {
            Console.WriteLine($"+-- {title}: {message} [{okText ?? "OK"}]");
            return Task.CompletedTask;
        }

        public void ShowLoading(string title = null) => Console.WriteLine($"+-- ({title})");

        public void HideLoading() => Console.WriteLine("+-- (fine caricamento)");
    }
}
