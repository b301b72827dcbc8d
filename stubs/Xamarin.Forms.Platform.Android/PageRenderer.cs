// The text screen of the Android stand-in: draws a page's title, toolbar items, tabs and visible
// elements as lines of text, numbering what can be tapped, and carries out "N" (tap) and
// "N text" (type into an entry).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Tappable items are numbered in the order Draw writes them: each Tap call appends an action
    /// to taps and prints its 1-based position, so toolbar items come first, then tabs, then the
    /// content tree depth first. Input reads the leading number, runs that action with the rest of
    /// the line as the typed text, and echoes "? line" for anything else. Unlike Xamarin.Forms'
    /// PageRenderer, which is built on an Android Context and lays out native views, this one takes
    /// the Page itself and only writes text.
    /// </summary>
    class PageRenderer
    {
        readonly Page page;
        readonly List<Action<string>> taps = new List<Action<string>>();
        TextWriter screen;

        public PageRenderer(Page page) => this.page = page;

        public void Draw(TextWriter screen)
        {
            this.screen = screen;
            screen.WriteLine("==== " + page?.Title + " ====");
            if (page == null)
                return;
            var tabbed = page as TabbedPage;
            var current = tabbed?.CurrentPage ?? page;
            foreach (var item in page.ToolbarItems.Concat(tabbed != null ? current.ToolbarItems : Enumerable.Empty<ToolbarItem>()))
                screen.WriteLine(Tap(_ => ((IMenuItemController)item).Activate()) + " " + (item.Text ?? ImageName(item.IconImageSource)));
            if (tabbed != null)
                screen.WriteLine(string.Join("  ", tabbed.Children.Select(tab =>
                    Tap(_ => tabbed.CurrentPage = tab) + (tab == current ? " *" : " ") + tab.Title)));
            if (current is ContentPage content)
                DrawView(content.Content, "");
            screen.WriteLine(new string('=', 20));
        }

        public void Input(string line)
        {
            var parts = line.Split(new[] { ' ' }, 2);
            if (int.TryParse(parts[0], out var number) && number >= 1 && number <= taps.Count)
                taps[number - 1](parts.Length > 1 ? parts[1] : null);
            else
                screen?.WriteLine("? " + line);
        }

        string Tap(Action<string> action)
        {
            taps.Add(action);
            return $"[{taps.Count}]";
        }

        void DrawView(View view, string indent)
        {
            if (view == null || !view.IsVisible)
                return;
            var tap = view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            if (tap != null)
            {
                screen.WriteLine(indent + Tap(_ => tap.SendTapped(view)));
                indent += "  ";
            }
            switch (view)
            {
                case Label label:
                    if (!string.IsNullOrEmpty(label.Text))
                        screen.WriteLine(indent + PlainText(label).Replace("\n", "\n" + indent));
                    break;
                case Button button:
                    screen.WriteLine(indent + Tap(_ => ((IButtonController)button).SendClicked()) + " (" + button.Text + ")");
                    break;
                case Entry entry:
                    var text = entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text;
                    screen.WriteLine(indent + Tap(typed => entry.Text = typed) + " " + entry.Placeholder + ": " + text);
                    break;
                case Switch toggle:
                    screen.WriteLine(indent + Tap(_ => toggle.IsToggled = !toggle.IsToggled) + (toggle.IsToggled ? " (sì)" : " (no)"));
                    break;
                case Image image:
                    if (image.Source != null)
                        screen.WriteLine(indent + "[immagine " + ImageName(image.Source) + "]");
                    break;
                case WebView web:
                    screen.WriteLine(indent + "WebView: " + (web.Source as UrlWebViewSource)?.Url);
                    break;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                        screen.WriteLine(indent + "(caricamento...)");
                    break;
                case ListView list:
                    DrawList(list, indent);
                    break;
                case ScrollView scroll:
                    DrawView(scroll.Content, indent);
                    break;
                case ContentView contentView:
                    DrawView(contentView.Content, indent);
                    break;
                case Layout<View> layout:
                    foreach (var child in layout.Children)
                        DrawView(child, indent);
                    break;
            }
        }

        void DrawList(ListView list, string indent)
        {
            var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            for (var index = 0; index < cells.Count; index++)
            {
                var cell = cells[index];
                var row = index;
                screen.WriteLine(indent + Tap(_ => list.NotifyRowTapped(row, cell)) + " " + string.Join(" | ", RowTexts((cell as ViewCell)?.View)));
            }
        }

        static IEnumerable<string> RowTexts(View view)
        {
            if (view == null || !view.IsVisible)
                yield break;
            if (view is Label label && !string.IsNullOrEmpty(label.Text))
                yield return PlainText(label).Replace('\n', ' ');
            if (view is Image image && image.Source != null)
                yield return "[immagine " + ImageName(image.Source) + "]";
            if (view is Layout<View> layout)
                foreach (var text in layout.Children.SelectMany(RowTexts))
                    yield return text;
        }

        static string PlainText(Label label) => label.TextType == TextType.Html
            ? WebUtility.HtmlDecode(Regex.Replace(label.Text, "<[^>]+>", " ")).Trim()
            : label.Text;

        static string ImageName(ImageSource source) => source is UriImageSource uri ? uri.Uri?.ToString()
            : source is FileImageSource file ? file.File : source.ToString();
    }
}
