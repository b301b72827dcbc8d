/*
 * Base page that gives subclasses the shared dialog service and preferences store, binds each page
 * to itself, and offers alert helpers with Italian default texts.
 */
using System;
using Acr.UserDialogs;
using DallaTix.Preferences;
using Xamarin.Forms;

namespace DallaTix
{
    public class BaseContentPage : ContentPage
    {
        protected IUserDialogs UserDialog;
        protected IPreferences Preferences;
        public BaseContentPage()
        {
            UserDialog = UserDialogs.Instance;
            Preferences = PreferencesManager.Instance;
            BindingContext = this;
        }

        protected async System.Threading.Tasks.Task ShowAlert(string title, string message, string okText = null)
        {
            // A null okText falls back to the Italian "Chiudi" button label.
            await UserDialog.AlertAsync(message, title, okText ?? "Chiudi");
        }


        protected async System.Threading.Tasks.Task ShowErrorAlert(string message)
        {
            await ShowAlert("Errore", message);
        }

        /// <summary>
        /// A null, empty or any-case "false" value counts as no PDF, so "False" and "FALSE" also
        /// return false.
        /// </summary>
        protected bool CheckPdfUrl(string pdfUrl) => !string.IsNullOrEmpty(pdfUrl) && pdfUrl.ToLower() != "false";


    }
}
