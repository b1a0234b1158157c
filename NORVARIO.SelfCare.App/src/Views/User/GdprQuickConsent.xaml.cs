/*
 * Builds the consent page at runtime from text fragments that arrive by event. While the page is
 * showing, it listens for a consent-ready event. The handler turns each info text and consent text
 * into a label with bold, italic and link spans, or into the channel checkbox list wherever a
 * placeholder marker appears. It then swaps the built layout into the page on the main thread and
 * hides the progress indicator. Checkbox toggles write back to the view model's channel objects,
 * and a profile change returns the page to landing.
 */
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using NORVARIO.SelfCare.App.ViewModels.User;
using Bravinor.A1.SelfCare.Model.Consents;
using Prism.Events;
using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GdprQuickConsent
    {
        private readonly IEventAggregator _eventAggregator;

        public GdprQuickConsent(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            _eventAggregator = eventAggregator;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The consent handler runs on a background thread, so the whole layout is built off
            // the UI thread and only the final swap is sent back to it.
            _eventAggregator.GetEvent<GdprQuickConsentReadyEvent>().Subscribe(RenderConsents, ThreadOption.BackgroundThread);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, ThreadOption.UIThread);
            viewModelBase.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Unsubscribing with the same method groups removes the handlers added in OnAppearing,
            // so a hidden page stops reacting to both events.
            _eventAggregator.GetEvent<GdprQuickConsentReadyEvent>().Unsubscribe(RenderConsents);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);
            viewModelBase.OnDisappearing();
        }

        /// <summary>
        /// This is async void because it serves as an event handler, so exceptions from
        /// ReturnToLanding never reach the publisher.
        /// </summary>
        private async void RefreshPageOnProfileChange()
        {
            await viewModelBase.ReturnToLanding();
        }

        private void RenderConsents(QuickConsent quickConsent)
        {
            var model = (GdprQuickConsentViewModel) viewModelBase;
            var topLayout = new StackLayout { Spacing = 0 };
            foreach (var item in quickConsent.QuickConsentInfoTexts)
            {
                // Info texts carry literal backslash-n pairs, which become real line breaks here.
                // The consent texts in the second loop get no such conversion.
                var parsedText = item.Text.Replace("\\n", "\n");
                // Only a fragment that equals the marker exactly is replaced by the checkboxes.
                // Text around a marker inside a longer fragment is rendered as plain text.
                if (parsedText.Equals("[QuickConsentCheckBoxes]"))
                {
                    topLayout.Children.Add(RenderChannels());
                }
                else
                {
                    topLayout.Children.Add(RenderTextData(parsedText));
                }
            }

            foreach (var item in quickConsent.QuickConsentTexts)
            {
                var parsedText = item.Text;
                if (parsedText.Equals("[QuickConsentCheckBoxes]"))
                {
                    topLayout.Children.Add(RenderChannels());
                }
                else
                {
                    topLayout.Children.Add(RenderTextData(parsedText));
                }
            }

            // Only this assignment and the progress flag touch bound UI, so they are the only
            // steps posted to the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                GdprParsedText.Content = topLayout;
                model.ShowProgress = false;
            });
        }

        private StackLayout RenderChannels()
        {
            var model = (GdprQuickConsentViewModel) viewModelBase;
            var checkboxLayout = new StackLayout { Spacing = 0 };

            // A null or empty list gives an empty layout and leaves ShowChannels untouched.
            if (model.ConsentCheckboxes == null || !model.ConsentCheckboxes.Any())
                return checkboxLayout;

            model.ShowChannels = true;

            foreach (var channel in model.ConsentCheckboxes)
            {
                var stackLayout = new StackLayout
                {
                    Spacing = 0,
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0, 1, 0, 1),
                };

                // iOS gets a four-space default text and a left margin of -2. Other platforms get
                // one space and a margin of 5.
                var checkbox = new CyvotorCheckbox
                {
                    HorizontalOptions = LayoutOptions.Start,
                    DefaultText = Device.RuntimePlatform == Device.iOS ? "    " : " ",
                    Margin = new Thickness(Device.RuntimePlatform == Device.iOS ? -2 : 5, 0, 0, 0),
                    Checked = channel.Checked
                };
                // The lambda captures this iteration's channel, so each checkbox writes its state
                // to its own channel object.
                checkbox.CheckedChanged += (sender, args) => { channel.Checked = args.Value; };
                stackLayout.Children.Add(checkbox);

                var label = new Label
                {
                    Style = (Style) Application.Current.Resources["LabelNormal"],
                    FontSize = 14,
                    Margin = new Thickness(2, 0, 0, 0),
                    VerticalOptions = LayoutOptions.Center,
                    Text = channel.Description,
                };
                stackLayout.Children.Add(label);
                checkboxLayout.Children.Add(stackLayout);
            }

            return checkboxLayout;
        }

        private StackLayout RenderTextData(string textData)
        {
            // Because the alternatives are capturing groups, Split keeps each matched tag as its
            // own element between the plain pieces. For example, "Read <b>this</b> now" gives
            // "Read ", "<b>this</b>" and " now", and a text starting with a tag gives a leading
            // empty string.
            var regexp = new Regex("(<b>.*?</b>)|(<i>.*?</i>)|(<a.*?>.*?</a>)|/gimU");
            var tags = regexp.Split(textData);
            var stackLayout = new StackLayout { Spacing = 0 };
            var label = new Label
            {
                Style = (Style) Application.Current.Resources["LabelNormal"],
                FontSize = 14
            };

            var formattedString = new FormattedString();

            foreach (var tag in tags)
            {
                if (tag.StartsWith("<a href"))
                {
                    // The pattern needs exactly one whitespace character, then href, then a
                    // closing quote followed directly by ">". An anchor with any other shape
                    // matches nothing, so the pattern adds no span for it.
                    var linkMatches = Regex.Matches(tag, "<a\\shref=\"(?<url>.*?)\">(?<text>.*?)</a>");
                    if (linkMatches.Count > 0)
                    {
                        var span = GetSpan(linkMatches[0].Groups["text"].Value);
                        span.GestureRecognizers.Add(new TapGestureRecognizer
                        {
                            Command = new Prism.Commands.DelegateCommand(async () => await Launcher.TryOpenAsync(linkMatches[0].Groups["url"].Value))
                        });
                        span.TextDecorations = TextDecorations.Underline;
                        formattedString.Spans.Add(span);
                    }
                }
                else
                {
                    formattedString.Spans.Add(GetSpan(tag));
                }
            }

            label.FormattedText = formattedString;
            stackLayout.Children.Add(label);
            return stackLayout;
        }

        /// <summary>
        /// Strips the b or i tags only when the fragment starts with one, setting bold or italic.
        /// Any other fragment is passed through unchanged as plain span text.
        /// </summary>
        private Span GetSpan(string tagData)
        {
            var span = new Span();
            var parsedTag = tagData;

            if (tagData.StartsWith("<b>"))
            {
                parsedTag = parsedTag.Replace("<b>", string.Empty)
                    .Replace("</b>", string.Empty);

                span.FontAttributes = FontAttributes.Bold;
            }
            else if (tagData.StartsWith("<i>"))
            {
                parsedTag = parsedTag.Replace("<i>", string.Empty)
                    .Replace("</i>", string.Empty);
                
                span.FontAttributes = FontAttributes.Italic;
            }

            span.Text = parsedTag;
            return span;
        }
    }
}
