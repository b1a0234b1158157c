/*
 * Builds the GDPR consent screen's content in code rather than XAML. Each item becomes either a
 * description block (a question with optional expandable details) or a row of consent controls.
 * Items are placed inside grids whose extra side columns and thin filled boxes draw nested frame
 * lines, with one ring per nesting level. Consent text with simple b, i and anchor tags is turned
 * into styled spans, and anchor spans open their link when tapped. The rest of the file detaches
 * event handlers when the page leaves, and sends the user back to the landing page on a profile
 * change or a back press.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using NORVARIO.SelfCare.App.ViewModels.User;
using Prism;
using Prism.Commands;
using Prism.Events;
using System;
using System.Text.RegularExpressions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    public partial class GdprConsents : CyvotorContentPage
    {
        /// <summary>
        /// Appends one description block for gdprItem to parent. If the item has no additional
        /// details, the block is just the question label. If it has details, the block is a
        /// vertical stack holding the label, a tap-to-expand row and a details label that starts
        /// hidden. Nested items (level &gt; 0) that are not attribute values are wrapped in a
        /// bordered grid, and all other items are added without one.
        /// </summary>
        private void FrameUpDescription(StackLayout parent, CyvotorGdprItem gdprItem, double padding, int level, bool setInnerFrame)
        {
            var label = new Label() { Text = gdprItem.UserQuestion, Style = (Style)Application.Current.Resources["LabelNormal"], FontSize = 14, Margin = new Thickness(5, 0) };

            // Starts as the bare label and is replaced by the stack only when details exist, so
            // the placement code below handles both cases the same way.
            View resultSpanElement = label;
            if (!string.IsNullOrEmpty(gdprItem.DescriptonAdditionalDetails))
            {
                var imageShow = new Label() { Style = (Style)Application.Current.Resources["Icon_Plus"] };
                var imageHide = new Label() { Style = (Style)Application.Current.Resources["Icon_Minus"], Margin = new Thickness(0, 6, 0, 0), IsVisible = false };
                // Both icons sit at the same origin in one AbsoluteLayout, so switching their
                // visibility swaps one for the other in place without moving the text beside it.
                var imagesContainerAbsolute = new AbsoluteLayout();
                imagesContainerAbsolute.Children.Add(imageShow);
                imagesContainerAbsolute.Children.Add(imageHide);

                var expandingButtonLabel = new Label() { Margin = new Thickness(5, 0, 0, 0), Text = "Več", Style = (Style)Application.Current.Resources["LabelNormal"], FontSize = 14 };
                var additionalDescription = new Label() { Margin = new Thickness(5, 10, 5, 0), Style = (Style)Application.Current.Resources["LabelNormal"], FontSize = 14, Text = gdprItem.DescriptonAdditionalDetails, IsVisible = false };

                var resultSpanLayout = new StackLayout() { Orientation = StackOrientation.Vertical, Spacing = 0 };
                resultSpanLayout.Children.Add(label);
                var additionalExpansion = new StackLayout() { Orientation = StackOrientation.Horizontal, Spacing = 0, Margin = new Thickness(5, 10, 0, 0) };
                additionalExpansion.Children.Add(imagesContainerAbsolute);
                additionalExpansion.Children.Add(expandingButtonLabel);
                // The details label's visibility is the only toggle state. When it is hidden, the
                // tap shows the minus icon, switches the text and the link style, and reveals the
                // details. Otherwise it reverses all of these. FontSize is set again after each
                // style change so both states stay at 14.
                additionalExpansion.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new DelegateCommand(() =>
                {
                    if (additionalDescription.IsVisible == false)
                    {
                        imageShow.IsVisible = false;
                        imageHide.IsVisible = true;
                        expandingButtonLabel.Text = "Skrij";
                        expandingButtonLabel.Style = (Style)Application.Current.Resources["LabelNormalLink"];
                        expandingButtonLabel.FontSize = 14;
                        additionalDescription.IsVisible = true;
                    }
                    else
                    {
                        imageShow.IsVisible = true;
                        imageHide.IsVisible = false;
                        expandingButtonLabel.Text = "Več";
                        expandingButtonLabel.Style = (Style)Application.Current.Resources["LabelNormal"];
                        expandingButtonLabel.FontSize = 14;
                        additionalDescription.IsVisible = false;
                    }
                }) });
                resultSpanLayout.Children.Add(additionalExpansion);
                resultSpanLayout.Children.Add(additionalDescription);
                resultSpanElement = resultSpanLayout;
            }

            var innerFramesLayout = new StackLayout() { Orientation = StackOrientation.Vertical, Spacing = 0, Margin = new Thickness(7, 0, 7, 5) };

            // Top-level items and attribute values skip the frame grid entirely.
            if (level > 0 && !gdprItem.IsAttributeValue)
            {
                // Starts with three columns: a 1-unit left line, the star content and a 1-unit
                // right line. The loop below adds level more columns on each side.
                var gridLayout = new Grid()
                {
                    ColumnDefinitions = { new ColumnDefinition() { Width = 1 }, new ColumnDefinition() { Width = GridLength.Star }, new ColumnDefinition() { Width = 1 } },
                    RowDefinitions = { new RowDefinition() { Height = GridLength.Auto } },
                    ColumnSpacing = 0,
                    RowSpacing = 0
                };

                //borders from round top corners
                for (int i = level - 1; i >= 0; i--)
                {
                    var heightMargin = 15;

                    if (i == 0) heightMargin = 0;
                    // Each pass inserts a column at the front and appends one at the end, so the
                    // two sides mirror each other. The i == 0 columns land outermost with width 0,
                    // so they add no indent. For level 2 the widths become 0,15,1,*,1,15,0, which
                    // puts the inner lines at columns 2 and 4 and the content at column 3.
                    gridLayout.ColumnDefinitions.Insert(0, new ColumnDefinition() { Width = heightMargin });
                    gridLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = heightMargin });

                    if (i > 0)
                    {

                        var borderBlockLeft = new BoxView
                        {
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            HorizontalOptions = LayoutOptions.Start,
                            BackgroundColor = (Color)Application.Current.Resources["ActionBarBackgroundColor"],
                            Color = (Color)Application.Current.Resources["ActionBarBackgroundColor"],
                            WidthRequest = 1,
                            Margin = new Thickness(0, -15, 0, -5)
                        };
                        // Column i and column 2+level+(level-i) are mirror positions, and
                        // Start/End pin each 1-wide line to the outer edge of its column. For
                        // level 2 and i=1 that gives columns 1 and 5. The negative margins let
                        // each line run 15 above and 5 below its row.
                        Grid.SetColumn(borderBlockLeft, i);
                        Grid.SetRow(borderBlockLeft, 0);
                        gridLayout.Children.Add(borderBlockLeft);

                        var borderBlockRight = new BoxView
                        {
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            HorizontalOptions = LayoutOptions.End,
                            BackgroundColor = (Color)Application.Current.Resources["ActionBarBackgroundColor"],
                            Color = (Color)Application.Current.Resources["ActionBarBackgroundColor"],
                            WidthRequest = 1,
                            Margin = new Thickness(0, -15, 0, -5)
                        };
                        Grid.SetColumn(borderBlockRight, 2 + level + (level - i));
                        Grid.SetRow(borderBlockRight, 0);
                        gridLayout.Children.Add(borderBlockRight);
                    }
                }

                //borders - margin top
                var topBorderBlockLeft = new BoxView
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = (Color)Application.Current.Resources["ActionBarBackgroundColor"],
                    Color = (Color)Application.Current.Resources["ActionBarBackgroundColor"],
                    Margin = new Thickness(0, -5)
                };
                // These full-height boxes fill the two 1-unit columns at level and 2+level to form
                // this item's own side lines. They overrun the row by 5 at the top and bottom.
                Grid.SetColumn(topBorderBlockLeft, level);
                Grid.SetRow(topBorderBlockLeft, 0);
                gridLayout.Children.Add(topBorderBlockLeft);
                var topBorderBlockRight = new BoxView
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = (Color)Application.Current.Resources["ActionBarBackgroundColor"],
                    Color = (Color)Application.Current.Resources["ActionBarBackgroundColor"],
                    Margin = new Thickness(0, -5)
                };
                Grid.SetColumn(topBorderBlockRight, 2 + level);
                Grid.SetRow(topBorderBlockRight, 0);
                gridLayout.Children.Add(topBorderBlockRight);

                // The content goes into the star column at 1+level, between the two side lines.
                gridLayout.Children.Add(resultSpanElement, 1 + level, 0);
                innerFramesLayout.Children.Add(gridLayout);
            }
            else
            {
                innerFramesLayout.Children.Add(resultSpanElement);
            }
            parent.Children.Add(innerFramesLayout);
        }

        /// <summary>
        /// Appends one row of visualElements to innerLayout inside a grid of the same column layout
        /// as FrameUpDescription. Row 0 is 1 unit high and is used for the frame's top line, and
        /// row 1 holds the content.
        /// </summary>
        private void FrameUpConsent(StackLayout innerLayout, View[] visualElements, int level, bool setInnerFrame)
        { 
            var toCheckConsentGridLayout = new Grid()
            {
                ColumnDefinitions = { new ColumnDefinition() { Width = 1 }, new ColumnDefinition() { Width = GridLength.Star }, new ColumnDefinition() { Width = 1 } },
                RowDefinitions = { new RowDefinition() { Height = 1 }, new RowDefinition() { Height = GridLength.Auto } },
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 0, 0, 5),
                ColumnSpacing = 0,
                RowSpacing = 0
            };

            if (level > 0)
            {
                // On the first pass (i = level-1, the ring nearest the content), lines are drawn
                // only when setInnerFrame is true. After that pass the flag is forced true, so
                // every ring with i > 0 still draws. For level 3 with setInnerFrame false, i=2 is
                // skipped, i=1 draws in columns 1 and 7, and i=0 never draws.
                var setOuterBorder = setInnerFrame;
                //borders from round top corners
                for (int i = level - 1; i >= 0; i--)
                {
                    var heightMargin = 15;

                    if (i == 0) heightMargin = 0;
                    toCheckConsentGridLayout.ColumnDefinitions.Insert(0, new ColumnDefinition() { Width = heightMargin });
                    toCheckConsentGridLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = heightMargin });

                    if (setOuterBorder && i > 0)
                    {
                        var borderBlockLeft = new BoxView
                        {
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            HorizontalOptions = LayoutOptions.Start,
                            BackgroundColor = (Color)Application.Current.Resources["ActionBarBackgroundColor"],
                            Color = (Color)Application.Current.Resources["ActionBarBackgroundColor"],
                            WidthRequest = 1,
                            Margin = new Thickness(0, -30, 0, 0)
                        };
                        // Each line spans both rows and extends 30 above the grid through its
                        // negative top margin.
                        Grid.SetRowSpan(borderBlockLeft, 2);
                        Grid.SetColumn(borderBlockLeft, i);
                        Grid.SetRow(borderBlockLeft, 0);
                        toCheckConsentGridLayout.Children.Add(borderBlockLeft);

                        var borderBlockRight = new BoxView
                        {
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            HorizontalOptions = LayoutOptions.End,
                            BackgroundColor = (Color)Application.Current.Resources["ActionBarBackgroundColor"],
                            Color = (Color)Application.Current.Resources["ActionBarBackgroundColor"],
                            WidthRequest = 1,
                            Margin = new Thickness(0, -30, 0, 0)
                        };
                        Grid.SetRowSpan(borderBlockRight, 2);
                        Grid.SetColumn(borderBlockRight, 2 + level + (level - i));
                        Grid.SetRow(borderBlockRight, 0);
                        toCheckConsentGridLayout.Children.Add(borderBlockRight);
                    }
                    setOuterBorder = true;
                }
            }

            //borders
            if (setInnerFrame)
            {
                // Draws this row's own frame on three sides. The left and right boxes fill the
                // 1-unit columns across both rows, and the top box fills the 1-high row 0 across
                // the three core columns. No bottom line is drawn.
                var borderBlockLeft = new BoxView
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = (Color)Application.Current.Resources["ActionBarBackgroundColor"],
                    Color = (Color)Application.Current.Resources["ActionBarBackgroundColor"]
                };
                Grid.SetRowSpan(borderBlockLeft, 2);
                Grid.SetColumn(borderBlockLeft, level);
                Grid.SetRow(borderBlockLeft, 0);
                toCheckConsentGridLayout.Children.Add(borderBlockLeft);
                var borderBlockRight = new BoxView
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = (Color)Application.Current.Resources["ActionBarBackgroundColor"],
                    Color = (Color)Application.Current.Resources["ActionBarBackgroundColor"]
                };
                Grid.SetRowSpan(borderBlockRight, 2);
                Grid.SetColumn(borderBlockRight, 2 + level);
                Grid.SetRow(borderBlockRight, 0);
                toCheckConsentGridLayout.Children.Add(borderBlockRight);
                var topBorderBlockLeft = new BoxView
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = (Color)Application.Current.Resources["ActionBarBackgroundColor"],
                    Color = (Color)Application.Current.Resources["ActionBarBackgroundColor"]
                };
                Grid.SetColumnSpan(topBorderBlockLeft, 3);
                Grid.SetColumn(topBorderBlockLeft, level);
                Grid.SetRow(topBorderBlockLeft, 0);
                toCheckConsentGridLayout.Children.Add(topBorderBlockLeft);
            }

            var foundLayout = new StackLayout() { Orientation = StackOrientation.Horizontal, Spacing = 0, Margin = new Thickness(5, 5, 5, 0) };
            // When there is no inner frame, the top margin is dropped and a -15 horizontal margin
            // widens the row by 15 on each side.
            if (!setInnerFrame)
                foundLayout.Margin = new Thickness(-15, 0);

            foreach (var visualElement in visualElements)
            {
                foundLayout.Children.Add(visualElement);
            }
            // The row is placed in row 1 at column 1+level, below the top line and between the
            // side lines.
            toCheckConsentGridLayout.Children.Add(foundLayout, 1 + level, 1);
            innerLayout.Children.Add(toCheckConsentGridLayout);
        }

        /// <summary>
        /// Regex.Split keeps matched tags in the result because each pattern is a capturing group,
        /// so plain text and tagged parts come out in order. The lazy .*? ends each part at its
        /// first closing tag. Because . does not match a newline, a tag pair that spans a line
        /// break is left as plain text. For example, "Read &lt;b&gt;this&lt;/b&gt; now" splits into
        /// "Read ", "&lt;b&gt;this&lt;/b&gt;" and " now", which become normal, bold and normal
        /// spans.
        /// </summary>
        private FormattedString GetFormattedString(string textData)
        {
            Regex rex = new Regex("(<b>.*?</b>)|(<i>.*?</i>)|(<a.*?>.*?</a>)|/gimU");
            string[] htmlParts = rex.Split(textData);
            var formattedString = new FormattedString();

            foreach (var part in htmlParts)
            {
                if (part.StartsWith("<a href"))
                {
                    // Only an anchor whose sole attribute is a double-quoted href matches this
                    // pattern. An anchor part that does not match adds no span at all, so its text
                    // is dropped.
                    MatchCollection linkMatches = Regex.Matches(part, "<a\\shref=\"(?<url>.*?)\">(?<text>.*?)</a>");
                    if (linkMatches.Count > 0)
                    {
                        var linkSpan = GetSpan(linkMatches[0].Groups["text"].Value);
                        linkSpan.GestureRecognizers.Add(new TapGestureRecognizer()
                        {
                            Command = new DelegateCommand(async () => await Launcher.TryOpenAsync(linkMatches[0].Groups["url"].Value))
                        });
                        linkSpan.TextDecorations = TextDecorations.Underline;
                        formattedString.Spans.Add(linkSpan);
                    }
                }
                else
                {
                    // Every part that does not start with an anchor, including other tags, goes
                    // through GetSpan.
                    string stringData = part;
                    formattedString.Spans.Add(GetSpan(stringData));
                }
            }
            return formattedString;
        }

        /// <summary>
        /// Picks the font style from the part's prefix alone. Replace then removes every occurrence
        /// of that tag pair, so "&lt;b&gt;a&lt;/b&gt;" becomes a bold "a". A part that starts with
        /// anything else keeps its text verbatim, tags included.
        /// </summary>
        private Span GetSpan(string tagData)
        {
            Span span = new Span();
            string spanText = tagData;
            if (tagData.StartsWith("<b>"))
            {
                spanText = spanText.Replace("<b>", string.Empty).Replace("</b>", string.Empty);
                span.FontAttributes = FontAttributes.Bold;
            }
            else if (tagData.StartsWith("<i>"))
            {
                spanText = spanText.Replace("<i>", string.Empty).Replace("</i>", string.Empty);
                span.FontAttributes = FontAttributes.Italic;
            }
            span.Text = spanText;
            return span;
        }

        /// <summary>
        /// Detaches both handlers so that consent-ready and profile-change events no longer reach
        /// the page once it is hidden. Prism's Unsubscribe matches by delegate, so these method
        /// groups must be the same ones that were subscribed. The view model is notified after the
        /// handlers are removed.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            _eventAggregator.GetEvent<GdprConsentsReadyEvent>().Unsubscribe(RenderConsents);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);
            viewModelBase.OnDisappearing();
        }

        /// <summary>
        /// async void lets this method serve as a parameterless event callback. A profile change
        /// sends the user back to the landing page instead of reloading the consents.
        /// </summary>
        private async void RefreshPageOnProfileChange()
        {
            await viewModelBase.ReturnToLanding();
        }

        public override bool CyvotorBackPressed()
        {
            // The navigation task is started and discarded without awaiting, so false is returned
            // at once, before the navigation finishes.
            _ = viewModelBase.ReturnToLanding();
            return false;
        }
    }
}
