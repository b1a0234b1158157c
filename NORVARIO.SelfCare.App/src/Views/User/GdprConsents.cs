/*
 * Builds the consent screen in code as a tree of checkbox rows once a GdprConsentsReadyEvent
 * arrives, then keeps parent and child selections in step as the user ticks boxes. OnAppearing
 * subscribes to the events before calling the view model's OnAppearing. RenderConsents builds a
 * fresh StackLayout, passes each top-level item to the recursive RenderGdprItem, and swaps the
 * result into ConsentContent on the main thread. CreateCheckBox gives each box a handler chosen by
 * access type: without edit rights it undoes the change and shows a disclaimer; with edit rights
 * it cascades the selection through SelectChildren, SelectAllParents and DeselectAllParents.
 */
using System;
using System.Linq;
using Prism.Events;
using Xamarin.Forms;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.ViewModels.User;
using NORVARIO.SelfCare.App.CustomControls;
using Xamarin.Forms.Xaml;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Bravinor.A1.SelfCare.Model.Auth;
using NORVARIO.SelfCare.App.Extensions;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GdprConsents : CyvotorContentPage
    {
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Deepest nesting level reached during the current render. RenderGdprItem reads it when it
        /// draws an item's bottom connector, which happens after that item's subtree has been
        /// walked, so the value is the depth reached so far and not always the depth of the whole
        /// tree.
        /// </summary>
        private int _maxLevel;

        public GdprConsents(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            _eventAggregator = eventAggregator;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Both subscriptions are made before the view model's OnAppearing runs, so an event
            // published during that call is still received. RenderConsents is delivered on the UI
            // thread, while the profile-change handler runs on whichever thread publishes.
            _eventAggregator.GetEvent<GdprConsentsReadyEvent>().Subscribe(RenderConsents, ThreadOption.UIThread);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, ThreadOption.PublisherThread);
            viewModelBase.OnAppearing();
        }

        /// <summary>
        /// With access type None, only the disclaimer label is shown. Any other access type gets an
        /// info box followed by every consent item.
        /// </summary>
        private void RenderConsents(ConsentAccessTypeEnum accessType)
        {
            var model = (GdprConsentsViewModel)viewModelBase;
            var layout = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(5, 10)
            };
            // Reset because each render builds a new tree; a deeper tree left over from an earlier
            // render would otherwise stretch the connector margins.
            _maxLevel = 0;
            if (accessType != ConsentAccessTypeEnum.None)
            {
                // Business customers get an expanding info box built from three spans, with the
                // middle span in the link colour. Everyone else, including the case where no
                // profile is loaded, gets the single info box.
                if (XApp.UserProfile != null && XApp.UserProfile.User == UserType.BusinessCustomer)
                {
                    var boldText = new FormattedString();
                    boldText.Spans.Add(new Span { Text = GdprResources.InfoBoxBusPart1 });
                    var formatedString = new FormattedString
                    {
                        Spans =
                        {
                            new Span{ Text = GdprResources.InfoBoxBusPart2 },
                            new Span{ Text = GdprResources.InfoBoxBusLinkText, ForegroundColor = (Color)XApp.Current.Resources["LabelLinkColor"] },
                            new Span{ Text = GdprResources.InfoBoxBusPart3 }
                        }
                    };
                    var infoBox = UiHelpers.CreateExpandingInfoBox(boldText, false, null, formatedString, true, "GoToPolicyUrl");
                    infoBox.Margin = new Thickness(6, 0, 6, 5);
                    layout.Children.Add(infoBox);
                }
                else
                {
                    var text = GetFormattedString(GdprResources.InfoBoxRes);
                    // If creating the info box throws, the message goes to the console and the
                    // page is still rendered, just without the box.
                    try
                    {
                        var infoBox = UiHelpers.CreateInfoBox(text, false, "GoToPolicyUrl");
                        infoBox.Margin = new Thickness(6, 0, 6, 5);
                        layout.Children.Add(infoBox);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }
                    
                }

                // Top-level items start at level 0 with framing enabled; nested items are appended
                // to this same flat layout by the recursion.
                foreach (var item in model.GdprItems)
                {
                    RenderGdprItem(layout, item, true, 0, 0, accessType);
                }
            }
            else
            {
                layout.Children.Add(new Label { Style = (Style)XApp.Current.Resources["LabelNormal"], FontSize = 14, Text = model.CanViewConsentsDisclaimer, Margin = 10 });
            }

            // Save is enabled only for CanEditAndView, but it is shown for every access type
            // except None, so view-only users see a disabled button.
            Device.BeginInvokeOnMainThread(() =>
            {
                ConsentContent.Content = layout;
                model.ShowProgress = false;
                SaveButton.IsEnabled = accessType == ConsentAccessTypeEnum.CanEditAndView;
                model.ShowSaveButton = accessType != ConsentAccessTypeEnum.None;
            });
        }

        private CyvotorCheckbox CreateCheckBox(CyvotorGdprItem gdprItem, ConsentAccessTypeEnum accessType)
        {
            var checkBox = new CyvotorCheckbox
            {
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = Device.RuntimePlatform == Device.iOS ? 40 : 30,
                Checked = gdprItem.IsSelected
            };

            // The box starts from IsSelected and stays bound to it through the item as
            // BindingContext. The cascade helpers below change only IsSelected on other items and
            // rely on this binding to update those items' boxes.
            checkBox.Bind(CyvotorCheckbox.CheckedProperty, new Binding(nameof(CyvotorGdprItem.IsSelected)));
            checkBox.BindingContext = gdprItem;

            if (accessType != ConsentAccessTypeEnum.CanEditAndView)
            {
                // Without edit rights, every toggle is undone right away with
                // RevertCheckedProperty, and then the edit disclaimer is shown.
                checkBox.CheckedChanged += async (sender, args) =>
                {
                    checkBox.RevertCheckedProperty();

                    var model = (GdprConsentsViewModel)viewModelBase;
                    await model.ShowDialogAsync(string.Empty, model.CanEditConsentDisclaimer, CommonResources.AlertButtonOk, null);
                };
            }
            else
            {
                checkBox.CheckedChanged += (sender, args) =>
                {
                    // Checking a box selects its whole subtree first, before the item's command
                    // runs or any ancestors are updated.
                    if (args.Value)
                    {
                        SelectChildren(gdprItem);
                    }
                    if (gdprItem.IsAttributeValue) 
                    {
                        gdprItem.CheckedChangedCommand.Execute();
                    }

                    // Unchecking clears the item's attributes and their sub-items, then walks
                    // upward. A plain item clears every ancestor. An attribute value clears its
                    // ancestors only when none of its siblings is still selected. Example: parent
                    // P has selected values A and B; unchecking A leaves a count of 1, so P stays
                    // selected; unchecking B then gives 0, so P and everything above it are
                    // cleared.
                    if (!checkBox.Checked)
                    {
                        if (gdprItem.HasAttributes)
                        {
                            foreach (var attribute in gdprItem.Attributes)
                            {
                                if (attribute.HasSubItems)
                                {
                                    foreach (var subAttribute in attribute.SubItems)
                                    {
                                        subAttribute.IsSelected = args.Value;
                                    }
                                }
                                attribute.IsSelected = args.Value;
                            }
                        }

                        if (gdprItem.Parent != null)
                        {
                            if (!gdprItem.IsAttributeValue)
                            {
                                DeselectAllParents(gdprItem.Parent);
                            }
                            else if (gdprItem.Parent.HasSubItems)
                            {
                                var count = 0;
                                foreach (var subItem in gdprItem.Parent.SubItems)
                                {
                                    if (subItem.IsSelected)
                                    {
                                        count++;
                                    }
                                }

                                if (count == 0)
                                {
                                    DeselectAllParents(gdprItem.Parent);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (gdprItem.Parent != null)
                        {
                            // Checking walks upward, but each ancestor is selected only once all
                            // of its sub-items are selected.
                            SelectAllParents(gdprItem.Parent, true);
                        }
                    }
                };
            }

            if (Device.RuntimePlatform == Device.iOS)
            {
                checkBox.Margin = new Thickness(-7, 0, 0, 0);
            }

            return checkBox;
        }

        /// <summary>
        /// Clears the given item and every ancestor up to the root; recursion ends when Parent is
        /// null.
        /// </summary>
        private void DeselectAllParents(CyvotorGdprItem gdprItem)
        {
            if (gdprItem != null)
            {
                gdprItem.IsSelected = false;
                DeselectAllParents(gdprItem.Parent); 
            }
        }

        /// <summary>
        /// Climbs the tree and stops at the first ancestor that has an unselected sub-item. Only
        /// SubItems are inspected, so unselected attributes never block the climb. Example: P has
        /// sub-items X and Y; checking X while Y is unchecked leaves P alone, and checking Y
        /// afterwards selects P and moves on to P's parent.
        /// </summary>
        private void SelectAllParents(CyvotorGdprItem gdprItem, bool sameLevelCheck)
        {
            if (gdprItem != null)
            {
                var hasUnselectedSubItem = false;
                if (sameLevelCheck && gdprItem.HasSubItems)
                {
                    hasUnselectedSubItem = gdprItem.SubItems.Any(x => !x.IsSelected);
                }
                if (!hasUnselectedSubItem)
                {
                    gdprItem.IsSelected = true;
                    SelectAllParents(gdprItem.Parent, sameLevelCheck); 
                }
            }
        }

        /// <summary>
        /// Depth-first: every sub-item and every attribute, at any depth, is set to selected.
        /// </summary>
        private void SelectChildren(CyvotorGdprItem gdprItem)
        {
            if (gdprItem.HasSubItems)
            {
                foreach (var subItem in gdprItem.SubItems)
                {
                    subItem.IsSelected = true;
                    SelectChildren(subItem);
                }
            }

            if (gdprItem.HasAttributes)
            {
                foreach (var attribute in gdprItem.Attributes)
                {
                    attribute.IsSelected = true;
                    SelectChildren(attribute);
                }
            }
        }
        
        /// <summary>
        /// Appends rows to the flat parent layout in pre-order: the item's own row, then its
        /// attributes, then its sub-items, then its bottom connector. Groups and attributes get no
        /// row of their own, but their children are still rendered.
        /// </summary>
        private void RenderGdprItem(StackLayout parent, CyvotorGdprItem gdprItem, bool useFrame, double padding, int level, ConsentAccessTypeEnum accessType, bool isAttribute = false)
        {
            if (!isAttribute && !gdprItem.IsGroup)
            {
                var checkBox = CreateCheckBox(gdprItem, accessType);
                var contentArea = new StackLayout
                {
                    Spacing = 0,
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        new Label
                        {
                            Text = gdprItem.Description,
                            Style= (Style)XApp.Current.Resources["LabelNormal"],
                            FontSize = 14,
                            FontAttributes = FontAttributes.Bold,
                            Margin = new Thickness(5, 0),
                            VerticalOptions = LayoutOptions.Start,
                            HorizontalOptions = LayoutOptions.FillAndExpand
                        }
                    }
                };

                var innerContentArea = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0
                };

                // Nested rows are passed to FrameUpConsent. Top-level rows simply place the
                // checkbox and the text side by side.
                if (level > 0)
                {
                    FrameUpConsent(innerContentArea, new View[] { checkBox, contentArea }, level, !gdprItem.IsAttributeValue);
                }
                else
                {
                    innerContentArea.Children.Add(checkBox);
                    innerContentArea.Children.Add(contentArea);
                }

                // In the framed path the row is wrapped by SetOuterFrame, and the user question is
                // added after it. In the other path the question label is inserted above the row
                // inside a padded vertical stack.
                if (useFrame)
                {
                    SetOuterFrame(parent, innerContentArea);
                    if (!string.IsNullOrEmpty(gdprItem.UserQuestion))
                    {
                        FrameUpDescription(parent, gdprItem, padding, level, !gdprItem.IsAttributeValue);
                    }
                }
                else
                {
                    bool addExtraLabel = !string.IsNullOrEmpty(gdprItem.UserQuestion);
                    var frameArea = new StackLayout
                    {
                        Orientation = StackOrientation.Vertical,
                        Spacing = 0,
                        Margin = new Thickness(padding, 5, padding, 5),
                        Children =
                        {
                            innerContentArea
                        }
                    };

                    if (addExtraLabel)
                    {
                        frameArea.Children.Insert(0, new Label
                        {
                            Text = gdprItem.UserQuestion,
                            Style = (Style)XApp.Current.Resources["LabelNormal"],
                            FontSize = 14
                        });
                    }
                    parent.Children.Add(frameArea);
                }
            }

            // Raised here so that connectors drawn later in this render can reach up to the
            // deepest level seen so far.
            if (level > _maxLevel)
            {
                _maxLevel = level;
            }

            if (gdprItem.HasAttributes)
            {
                foreach (var attribute in gdprItem.Attributes)
                {
                    // Children of an attribute value stay on its level, and all other children go
                    // one level deeper. Example: the attributes of a plain item at level 1 render
                    // at level 2.
                    RenderGdprItem(parent, attribute, true, padding, gdprItem.IsAttributeValue ? level : level + 1, accessType, true);
                }
            }
            if (gdprItem.HasSubItems)
            {
                foreach (var item in gdprItem.SubItems)
                {
                    RenderGdprItem(parent, item, true, padding, gdprItem.IsAttributeValue ? level : level + 1, accessType);
                }
            }

            // Closes a nested item after all its children have been rendered: a one-unit-high
            // horizontal rule with one-unit-wide vertical ends whose negative top margin stretches
            // them upward. Example: level 2 with _maxLevel 3 gives localPadding 15*1+7 = 22 and a
            // top margin of -15 on each end.
            if (useFrame && !gdprItem.IsAttributeValue && !gdprItem.IsAttribute && level > 0)
            {
                var localPadding = (15 * (level - 1)) + 7;
                parent.Children.Add(new StackLayout
                {
                    HeightRequest = 1,
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0,
                    Margin = new Thickness(localPadding, 0, localPadding, 15),
                    Children =
                    {
                        new BoxView
                        {
                            HorizontalOptions=LayoutOptions.Start,
                            Margin = new Thickness(0,(15 * ( _maxLevel - level )) * -1, 0,0),
                            WidthRequest=1,
                            BackgroundColor=(Color)XApp.Current.Resources["ActionBarBackgroundColor"],
                            Color =(Color)Application.Current.Resources["ActionBarBackgroundColor"],
                            VerticalOptions=LayoutOptions.FillAndExpand
                        },
                        new BoxView
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            BackgroundColor=(Color)XApp.Current.Resources["ActionBarBackgroundColor"],
                            Color =(Color)Application.Current.Resources["ActionBarBackgroundColor"],
                            VerticalOptions = LayoutOptions.FillAndExpand
                        },
                        new BoxView
                        {
                            HorizontalOptions=LayoutOptions.End,
                            Margin = new Thickness(0,(15 * ( _maxLevel - level )) * -1, 0,0),
                            WidthRequest=1,
                            BackgroundColor=(Color)XApp.Current.Resources["ActionBarBackgroundColor"],
                            Color =(Color)Application.Current.Resources["ActionBarBackgroundColor"],
                            VerticalOptions=LayoutOptions.FillAndExpand
                        }
                    }
                });
            }
        }

        /// <summary>
        /// A 3×2 grid with one-unit columns on each side and a one-unit top row; the content goes
        /// in the middle column of the second row, which sizes to fit it.
        /// </summary>
        private void SetOuterFrame(StackLayout parent, StackLayout innerLayout)
        {
            var grid = new Grid
            {
                ColumnDefinitions=
                {
                    new ColumnDefinition { Width = 1},
                    new ColumnDefinition { Width = GridLength.Star},
                    new ColumnDefinition { Width = 1},
                },
                RowDefinitions =
                {
                    new RowDefinition {Height = 1},
                    new RowDefinition {Height = GridLength.Auto},
                }
            };
            grid.Children.Add(innerLayout, 1, 1);
            parent.Children.Add(grid);
        }
    }
}
