/*
 * Shows a web address inside a web view page, with properties for the source, a loading flag and
 * an ok/ko pair that raise change notifications. The constructor checks the address and builds the
 * source before InitializeComponent loads the XAML. Navigation events then turn the loading flag
 * on and off, and on Android PDF links open through the Google Docs viewer.
 */
using System;
using DallaTix.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaTix.Home
{
    /// <summary>
    /// Pagina web view.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebViewPage : BaseContentPage
    {
        private UrlWebViewSource webViewSource;
        /// <summary>
        /// Sorgente web view.
        /// </summary>
        public UrlWebViewSource WebViewSource {
            get => webViewSource;
            set {
                webViewSource = value;
                OnPropertyChanged(nameof(WebViewSource));
            }
        }

        private  bool webViewNavigating;
        /// <summary>
        /// Proprietà caricamento in corso.
        /// </summary>
        public  bool WebViewNavigating {
            get => webViewNavigating;
            set {
                webViewNavigating = value;
                OnPropertyChanged(nameof(WebViewNavigating));
            }
        }

        private bool sourceOk;
        /// <summary>
        /// Proprietà di controllo url.
        /// </summary>
        public bool SourceOk {
            get => sourceOk;
            set {
                sourceOk = value;
                OnPropertyChanged(nameof(SourceOk));
                // SourceKo has no field or setter of its own, so its change must be announced here
                // whenever sourceOk changes.
                OnPropertyChanged(nameof(SourceKo));
            }
        }

        /// <summary>
        /// Proprietà di controllo url.
        /// </summary>
        public bool SourceKo => !sourceOk;

        /// <summary>
        /// Builder.
        /// </summary>
        /// <param name="url">Url sorgente.</param>
        public WebViewPage(string url)
        {
            // Accepts any non-empty string with "http" anywhere in it; otherwise no source is
            // created and WebViewSource stays null.
            if (!string.IsNullOrEmpty(url)&& url.Contains("http")) {
                SourceOk = true;
                WebViewSource = new UrlWebViewSource() {
                    Url = ProcessUrl(url)
                };
            } else {
                SourceOk = false;
            }

            InitializeComponent();
        }

        /// <summary>
        /// Navigating sets the loading flag and Navigated clears it.
        /// </summary>
        private void WebView_Navigating(object sender, WebNavigatingEventArgs e) {
            WebViewNavigating = true;
        }

        private void WebView_Navigated(object sender, WebNavigatedEventArgs e) {
            WebViewNavigating = false;
        }

        private string ProcessUrl(string originalUrl) {
            if(!AppConfig.IsAndroid) {
                return originalUrl;
            }

            // The check is case-sensitive, so "a.PDF" is returned unchanged.
            if (!originalUrl.EndsWith(".pdf")) {
                return originalUrl;
            }

            return $"https://docs.google.com/viewer?url={originalUrl}";
            
        }
    }
}
