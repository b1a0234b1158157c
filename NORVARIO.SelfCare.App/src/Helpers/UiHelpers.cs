using System.Text.RegularExpressions;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Helpers
{
    /// <summary>
    /// Small views that several pages build in code: info boxes (whose button and close commands
    /// bind by name to the page's view model) and text with simple HTML marks.
    /// </summary>
    public static class UiHelpers
    {
        private static readonly Regex TagPattern = new Regex("(<b>.*?</b>)|(<i>.*?</i>)|(<a[^>]*>.*?</a>)", RegexOptions.IgnoreCase);
        private static readonly Regex LinkPattern = new Regex("<a\\s+href=\"(?<url>.*?)\"[^>]*>(?<text>.*?)</a>", RegexOptions.IgnoreCase);

        /// <summary>
        /// The theme the system uses now; Default when the platform does not say.
        /// </summary>
        public static async Task<Theme> GetCurrentTheme()
        {
            ISystemEnvironment systemEnvironment = DependencyService.Get<ISystemEnvironment>();
            return systemEnvironment == null ? Theme.Default : await systemEnvironment.GetSystemTheme();
        }

        /// <summary>
        /// An info box with a text, an optional button (buttonText, running the view model command
        /// commandName) and an optional close mark (running closeCommandName).
        /// </summary>
        public static View CreateInfoBox(string text, bool hasButton, string buttonText, string commandName, bool hasClose, string closeCommandName)
        {
            return CreateInfoBox(null, text, hasButton, buttonText, commandName, default(Thickness), hasClose, closeCommandName);
        }

        /// <summary>
        /// An info box with a title and a text, an icon on the left, an optional button and an
        /// optional close mark. The button shows when hasButton and buttonText is given; the close
        /// mark when hasClose, not hideClose, and closeCommandName is given.
        /// </summary>
        public static View CreateInfoBox(
            string title,
            string text,
            bool hasButton = true,
            string buttonText = null,
            string commandName = null,
            Thickness padding = default(Thickness),
            bool hasClose = true,
            string closeCommandName = null,
            Label iconLabel = null,
            bool hideClose = false)
        {
            var content = new StackLayout { Spacing = 5 };
            if (!string.IsNullOrEmpty(title))
            {
                content.Children.Add(new Label { Text = title, FontAttributes = FontAttributes.Bold });
            }

            content.Children.Add(new Label { Text = text });

            if (hasButton && !string.IsNullOrEmpty(buttonText))
            {
                var button = new Button { Text = buttonText };
                if (!string.IsNullOrEmpty(commandName))
                {
                    button.SetBinding(Button.CommandProperty, commandName);
                }

                content.Children.Add(button);
            }

            return WrapInfoBox(content, padding, iconLabel, hasClose && !hideClose ? closeCommandName : null);
        }

        /// <summary>
        /// An info box around a formatted text; when isTappable, a tap on the text runs the view
        /// model command commandName.
        /// </summary>
        public static View CreateInfoBox(FormattedString text, bool isTappable, string commandName)
        {
            var label = new Label { FormattedText = text };
            if (isTappable && !string.IsNullOrEmpty(commandName))
            {
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, commandName);
                label.GestureRecognizers.Add(tap);
            }

            return WrapInfoBox(new StackLayout { Children = { label } }, default(Thickness), null, null);
        }

        /// <summary>
        /// An info box that shows its title and opens or closes its text on a tap of the title. A
        /// tap on the open text runs commandName when isTappable.
        /// </summary>
        public static View CreateExpandingInfoBox(FormattedString title, bool hasButton, string buttonText, FormattedString text, bool isTappable, string commandName)
        {
            var titleLabel = new Label { FormattedText = title, FontAttributes = FontAttributes.Bold };
            var textLabel = new Label { FormattedText = text, IsVisible = false };

            var expand = new TapGestureRecognizer();
            expand.Tapped += (sender, args) => textLabel.IsVisible = !textLabel.IsVisible;
            titleLabel.GestureRecognizers.Add(expand);

            if (isTappable && !string.IsNullOrEmpty(commandName))
            {
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, commandName);
                textLabel.GestureRecognizers.Add(tap);
            }

            var content = new StackLayout { Spacing = 5, Children = { titleLabel, textLabel } };
            if (hasButton && !string.IsNullOrEmpty(buttonText))
            {
                content.Children.Add(new Button { Text = buttonText });
            }

            return WrapInfoBox(content, default(Thickness), null, null);
        }

        /// <summary>
        /// A label for text with &lt;b&gt;, &lt;i&gt; and &lt;a href="…"&gt; marks: bold and
        /// italic spans, and links that open in the browser. styleKey names an application style.
        /// </summary>
        public static View RenderTextData(string textData, double fontSize, string styleKey, TextAlignment alignment = TextAlignment.Start)
        {
            var label = new Label { FontSize = fontSize, HorizontalTextAlignment = alignment };
            if (!string.IsNullOrEmpty(styleKey) && Application.Current != null
                && Application.Current.Resources.TryGetValue(styleKey, out object style) && style is Style labelStyle)
            {
                label.Style = labelStyle;
            }

            var formattedString = new FormattedString();
            foreach (string part in TagPattern.Split(textData ?? string.Empty))
            {
                if (string.IsNullOrEmpty(part))
                {
                    continue;
                }

                Match link = LinkPattern.Match(part);
                if (link.Success)
                {
                    string url = link.Groups["url"].Value;
                    var span = new Span { Text = link.Groups["text"].Value, TextDecorations = TextDecorations.Underline };
                    span.GestureRecognizers.Add(new TapGestureRecognizer
                    {
                        Command = new Command(async () => await Launcher.TryOpenAsync(url))
                    });
                    formattedString.Spans.Add(span);
                }
                else if (part.StartsWith("<b>", System.StringComparison.OrdinalIgnoreCase))
                {
                    formattedString.Spans.Add(new Span { Text = StripTags(part), FontAttributes = FontAttributes.Bold });
                }
                else if (part.StartsWith("<i>", System.StringComparison.OrdinalIgnoreCase))
                {
                    formattedString.Spans.Add(new Span { Text = StripTags(part), FontAttributes = FontAttributes.Italic });
                }
                else
                {
                    formattedString.Spans.Add(new Span { Text = part });
                }
            }

            label.FormattedText = formattedString;
            return new StackLayout { Spacing = 0, Children = { label } };
        }

        private static string StripTags(string text)
        {
            return Regex.Replace(text, "</?[bi]>", string.Empty, RegexOptions.IgnoreCase);
        }

        private static View WrapInfoBox(View content, Thickness padding, Label iconLabel, string closeCommandName)
        {
            var row = new Grid { ColumnSpacing = 10 };
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            if (iconLabel != null)
            {
                row.Children.Add(iconLabel, 0, 0);
            }

            row.Children.Add(content, 1, 0);

            if (!string.IsNullOrEmpty(closeCommandName))
            {
                var close = new Label { Text = "\u2715", VerticalOptions = LayoutOptions.Start };
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, closeCommandName);
                close.GestureRecognizers.Add(tap);
                row.Children.Add(close, 2, 0);
            }

            return new Frame { Padding = new Thickness(15), Margin = padding, HasShadow = false, Content = row };
        }
    }
}
