/*
 * Builds the option details page in code once the view model reports that its data has changed,
 * and reacts to changes of the active user profile. While the page is visible it listens for two
 * events. A details-changed event runs RenderUI, which fills MainContent with info boxes and one
 * framed radio group per option group, then adds an activate button to ButtonArea. A
 * profile-change event sends the user back to the options list or to the landing page, depending
 * on permissions. Layout is built once per page instance, and taps are routed by binding to the
 * view model's commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORVARIO.SelfCare.App.Constants;
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.Options;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.Extensions;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Models;
using NORVARIO.SelfCare.App.ViewModels.Options;
using Bravinor.A1.SelfCare.Model.Common;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Xamarin.Forms;
using static Prism.PrismApplicationBase;
using static NORVARIO.SelfCare.App.Extensions.GridExtensions;
using NORVARIO.SelfCare.App.Localization.Options;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Prism.Mvvm;

namespace NORVARIO.SelfCare.App.Views.Options
{
    public partial class OptionDetails : CyvotorBaseContentPage
    {        
        private const bool InternetOptionsDisabled = true;

        /// <summary>
        /// Injected through the constructor and used only to subscribe and unsubscribe the two page
        /// events in OnAppearing and OnDisappearing.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Set once RenderUI has built the layout and never reset, so later details-changed events
        /// on the same page instance add nothing and controls are not duplicated.
        /// </summary>
        private bool _uiComplete;

        public OptionDetails(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Runs on the UI thread for each details-changed event while the page is visible. The view
        /// model must already hold its data when the event arrives, because the first call builds
        /// everything from it and every later call returns immediately.
        /// </summary>
        private void RenderUI()
        {
            if (_uiComplete)
            {
                return;
            }

            // A direct cast, so a view model of any other type throws here instead of producing an
            // empty page.
            var optionDetailsViewModel = (OptionDetailsViewModel)viewModelBase;

            // The internet speed option type gets only informational boxes. It skips the package
            // box, the option groups and the activate button, and still marks the UI complete so a
            // later event cannot add groups.
            if (optionDetailsViewModel.OptionType == OptionTypeEnum.InternetSpeed)
            {
                if (XApp.ApplicationConfig.ShowBroadbandContractInfoBox)
                {
                    // The text is one FormattedString: a speed notice, a space, the contract URL
                    // tinted with the link color, and a full stop. The command name handed to the
                    // helper refers to the view model's command for opening that URL.
                    var broadBandContractInfoBox = UiHelpers.CreateInfoBox(new FormattedString
                    {
                        Spans =
                        {
                            new Span {Text = OptionResources.BroadbandContractSpeed},
                            new Span {Text = " "},
                            new Span
                            {
                                Text = XApp.ApplicationConfig.BroadbandContractUrl,
                                ForegroundColor = (Color) Current.Resources[Constants.DynamicResources.LabelLinkColor]
                            },
                            new Span {Text = "."}
                        }
                    }, true, nameof(OptionDetailsViewModel.OpenBroadbandContractUrlCommand));

                    // The bottom margin is 0, so this box sits directly above the following info
                    // box, which has its own 5-unit top margin.
                    broadBandContractInfoBox.Margin = new Thickness(10, 10, 10, 0);
                    MainContent.Children.Add(broadBandContractInfoBox);
                }

                // This is created without a detail view, so CreateInfoBox returns a plain box with
                // no chevrons or toggle.
                var infoBox = CreateInfoBox(OptionResources.InternetSpeedOptionsDisabled);

                MainContent.Children.Add(infoBox);

                _uiComplete = true;
                return;
            }
                        
            // The package box is shown only when the fixed package reports a program count. Its
            // name and schema are read separately and may be null, so each is replaced with an
            // empty string before formatting.
            if (optionDetailsViewModel.FixedPackageDetails?.TvSchemaNumPrograms != null)
            {
                var packageName = optionDetailsViewModel.FixedPackageDetails.Name;                
                var tvSchema = optionDetailsViewModel.FixedPackageDetails.TvSchema;
                // The package name and the TV schema are passed as the first and second format
                // arguments. With a null name and schema "M", the arguments become "" and "M".
                var infoBoxTitle = string.Format(OptionResources.InfoBoxTitleText, packageName ?? string.Empty, tvSchema ?? string.Empty);
                // The detail panel is passed to CreateInfoBox, which starts it hidden and adds the
                // chevron toggle that reveals it.
                var infoBoxDetail = CreateTvOptionsInfoBoxDetails(optionDetailsViewModel.FixedPackageDetails.TvSchemaSizeClass, tvSchema);
                var infoBox = CreateInfoBox(infoBoxTitle, infoBoxDetail);

                MainContent.Children.Add(infoBox);
            }

            // Each entry of the collection is one group of options. Groups are added after any
            // info box, in collection order, and each becomes its own framed section.
            optionDetailsViewModel?.OptionDetailCollection?.ForEach(BuildGroup);

            // Add the activate button.
            if (optionDetailsViewModel?.OptionDetailCollection != null && optionDetailsViewModel.OptionDetailCollection.Any() && optionDetailsViewModel.CanActivate)
            {
                // The command is bound by name without a source, so it resolves against the page's
                // binding context, which is the view model.
                var activateButton = new CyvotorBobButton
                    {
                        Text = CommonResources.ButtonActivate,
                        HorizontalOptions = LayoutOptions.Fill,
                        Style = (Style) Current.Resources[DynamicResources.MainButton],
                        Margin = new Thickness(20, 10)
                    }.Bind(CyvotorBaseButton.CommandProperty, nameof(OptionDetailsViewModel.ActivateCommand));

                    // The button goes into ButtonArea, not MainContent. Because this runs only on
                    // the first build, at most one activate button exists.
                    ButtonArea.Children.Add(activateButton);
            }

            _uiComplete = true;
        }
        
        /// <summary>
        /// Builds the hidden detail panel of the package info box. It has a sentence made of three
        /// spans and a tappable change-package row. Concatenating a null tvSchema yields a single
        /// space, so the sentence still renders.
        /// </summary>
        private StackLayout CreateTvOptionsInfoBoxDetails(string schemaSize, string tvSchema)
        {
            var frameContent = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(10, 10, 10, 0),
                BackgroundColor = (Color) Current.Resources[DynamicResources.InfoBoxBackgroundColor]
            };

            frameContent.Children.Add(new Label
            {
                Style = (Style) Current.Resources[Constants.DynamicResources.LabelNormal],
                FontSize = 14,
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span
                        {
                            // Only the schema size is formatted into the prefix. The schema name
                            // follows in its own span, separated by a space.
                            Text = string.Format(OptionResources.InfoBoxDetailTextPrefix, schemaSize ?? string.Empty)
                        },
                        new Span
                        {
                            Text =  " " + tvSchema
                        },
                        new Span
                        {
                            Text = OptionResources.InfoBoxDetailTextPostfix
                        },
                    }
                }
            });

            // The tap recognizer covers the whole row, text and arrow alike. Its command binding
            // has no explicit source, so it reaches the view model's package navigation command
            // through the inherited binding context.
            frameContent.Children.Add(new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new Label
                    {
                        Text = OptionResources.ChangePackage,
                        Style = (Style) Current.Resources[Constants.DynamicResources.LabelNormalLink],
                    },
                    new Label
                    {
                        Style = (Style) Current.Resources[Constants.DynamicResources.Icon_ArrowRight],
                        TextColor = (Color) Current.Resources[Constants.DynamicResources.ArrowLinkColor],
                        Margin = new Thickness(5, 0, 0, 0),
                        FontSize = 14
                    },
                },
                Margin = new Thickness(0, 5, 0, 0)
            }.AddStackLayoutGestureRecognizer(new TapGestureRecognizer()
                .Bind(TapGestureRecognizer.CommandProperty, nameof(OptionDetailsViewModel.GoToPackagesCommand))));

            return frameContent;
        }

        /// <summary>
        /// Builds a framed box with a bulb icon and a message. With no detail view it returns at
        /// once. With a detail view it also adds the detail below the message, hidden, plus a
        /// chevron toggle that shows and hides it.
        /// </summary>
        private StackLayout CreateInfoBox(string message, View detail = null)
        {
            // Content...
            var content = new Grid
            {
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition
                    {
                        // A single auto-height row with three columns: the icon sizes to content,
                        // the message takes the remaining width, and the third column stays empty
                        // unless chevrons are added.
                        Height = GridLength.Auto
                    }
                },
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition
                    {
                        Width = GridLength.Auto
                    },
                    new ColumnDefinition
                    {
                        Width = GridLength.Star
                    },
                    new ColumnDefinition
                    {
                        Width = GridLength.Auto
                    }
                },
                Children =
                {
                    new ViewWithGridPosition(new Label
                    {
                        Style = (Style) Current.Resources[Constants.DynamicResources.Icon_Bulb],
                        VerticalOptions = LayoutOptions.StartAndExpand,
                        Margin = new Thickness(0, 0, 10, 0)
                    }, 0, 0, 1, 1),
                    new ViewWithGridPosition(new Label
                    {
                        Style = (Style) Current.Resources[Constants.DynamicResources.LabelNormal],
                        FontSize = 14,
                        Text = message
                    }, 0, 1, 1, 1)
                }
            };

            // The inner frame is a vertical stack so that a detail view can later be appended
            // under the grid.
            var innerFrame = new StackLayout
            {
                Style = (Style) Current.Resources[Constants.DynamicResources.InnerFrameInfoBox],
                Orientation = StackOrientation.Vertical,
                Children =
                {
                    content
                }
            };

            var outerFrame = new StackLayout
            {
                Style = (Style) Current.Resources[Constants.DynamicResources.OuterFrame],
                Margin = new Thickness(10, 5, 10, 5),
                Children =
                {
                    innerFrame
                }
            };

            // Boxes without details stop here, leaving the third grid column empty.
            if (detail is null)
            {
                return outerFrame;
            }
            
            // The up chevron starts hidden and the down chevron starts shown, which matches the
            // detail's starting state of hidden. Each tap flips all three together, so exactly one
            // chevron is visible and it reflects whether the detail is open.
            var chevronUp = new Label
            {
                Style = (Style) Current.Resources[Constants.DynamicResources.Icon_ArrowUp],
                VerticalOptions = LayoutOptions.EndAndExpand,
                VerticalTextAlignment = TextAlignment.End,
                IsVisible = false
            };

            var chevronDown = new Label
            {
                Style = (Style) Current.Resources[Constants.DynamicResources.Icon_ArrowDown],
                VerticalOptions = LayoutOptions.EndAndExpand,
                VerticalTextAlignment = TextAlignment.End
            };

            // Padding to extend tap area of chevrons...
            var padding = new StackLayout
            {
                Spacing = 0,
                WidthRequest = 32,
                HeightRequest = 32,
                GestureRecognizers =
                {
                    new TapGestureRecognizer
                    {
                        // The lambda captures this call's detail and chevrons, so every info box
                        // toggles independently of the others.
                        Command = new DelegateCommand(() =>
                        {
                            // Plain flips rather than setting a fixed state, so the three values
                            // stay in step only because they start consistent: detail false, up
                            // false, down true.
                            detail.IsVisible = !detail.IsVisible;
                            chevronUp.IsVisible = !chevronUp.IsVisible;
                            chevronDown.IsVisible = !chevronDown.IsVisible;

                        })
                    }
                }
            };

            // An AbsoluteLayout lets both chevrons occupy the same spot, and only the visible one
            // shows.
            var chevronArea = new AbsoluteLayout
            {
                Margin = new Thickness(10, 10, 5, 0),
                Children =
                {
                    chevronUp,
                    chevronDown
                }
            };

            // The 32x32 padding stack and the chevron area share the same cell in the third
            // column. The padding gives a larger tap target than the small chevron glyph.
            content.Children.Add(new ViewWithGridPosition(padding, 0, 2, 1, 1));
            content.Children.Add(new ViewWithGridPosition(chevronArea, 0, 2, 1, 1));
            // Hidden before it is attached, so the box first appears collapsed and matches the
            // down chevron.
            detail.IsVisible = false;
            innerFrame.Children.Add(detail);

            return outerFrame;
        }

        /// <summary>
        /// Builds one framed radio group for a list of options and appends it to MainContent. It
        /// returns without adding anything if the binding context is not an options view model.
        /// </summary>
        private void BuildGroup(List<OptionDetail> groupDetails)
        {
            var model = (OptionDetailsViewModel)viewModelBase;
            if (model == null)
            {
                return;
            }

            // Every radio button created below is given this control as its Group, so all buttons
            // of one frame belong to one group, separate from other frames.
            var groupRadioAnchor = new CyvotorBindableRadioGroup();
            // The negative padding and margins offset the spacing of the surrounding inner frame
            // style, so rows and separators reach nearer to the frame edges.
            var frameContent = new StackLayout
            {
                Padding = new Thickness(0, -10, 0, -10),
                Spacing = 0,
                Margin = new Thickness(-10, -5, 0, -5)
            };

            var frameArea = new StackLayout
            {
                Style = (Style) Current.Resources[Constants.DynamicResources.OuterFrame],
                Margin = new Thickness(10, 10, 10, -5),
                Children =
                {
                    new StackLayout
                    {
                        Style = (Style) Current.Resources[Constants.DynamicResources.InnerFrame],
                        Children =
                        {
                            frameContent
                        }
                    }
                }
            };

            // This is the anchor for grouping radio buttons.
            frameContent.Children.Add(groupRadioAnchor);

            // For each group details build the list item.
            groupDetails.ForEach(optionDetail =>
            {
                // The description uses the first characteristic named descriptionHtml, compared
                // case-insensitively, rendered as HTML. If the characteristic list is null, has no
                // match, or the match has null content, the plain Details are rendered through the
                // helper instead. The pattern "is var html" always matches, so the null check
                // alone picks the branch.
                var contentStackLayout = optionDetail.HtmlCharacteristics
                    ?.FirstOrDefault(x => string.Equals(x.Name, "descriptionHtml", StringComparison.OrdinalIgnoreCase))
                    ?.Content is var html && html != null
                    ? new StackLayout
                    {
                        Spacing = 0,
                        Children =
                        {
                            new Label
                            {
                                Text = html,
                                TextType = TextType.Html,
                                Style = (Style) Current.Resources[Constants.DynamicResources.LabelNormalShadow],
                                FontSize = 14
                            
                            }
                        }
                    }
                    : UiHelpers.RenderTextData(optionDetail.Details, 14, Constants.DynamicResources.LabelNormalShadow);

                // The price works the same way. Content of a priceHtml characteristic is shown as
                // HTML; otherwise the plain Cost is shown as text, chosen again by the null check
                // below.
                var valueHtml = optionDetail.HtmlCharacteristics?
                    .FirstOrDefault(x => string.Equals(x.Name, "priceHtml", StringComparison.OrdinalIgnoreCase))?
                    .Content;

                var propertyModel = new PropertyModel
                {
                    Value = valueHtml != null ? valueHtml : optionDetail.Cost,
                    TextType = valueHtml != null
                        ? TextType.Html : TextType.Text
                };
                
                // The row's binding context is the option itself, so bindings without a source
                // resolve against the OptionDetail. The tap commands name the view model
                // explicitly as their source.
                frameContent.Children.Add(new StackLayout
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    Spacing = 0,
                    Orientation = StackOrientation.Vertical,
                    BindingContext = optionDetail,
                    Children =
                    {
                        new Grid
                        {
                            // The left column stretches to hold the radio, title and quota. The
                            // right auto column holds the price and the more toggle.
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            RowSpacing = 0,
                            ColumnSpacing = 0,
                            ColumnDefinitions = new ColumnDefinitionCollection
                            {
                                new ColumnDefinition
                                {
                                    Width = GridLength.Star
                                },
                                new ColumnDefinition
                                {
                                    Width = GridLength.Auto
                                }
                            },
                            RowDefinitions = new RowDefinitionCollection
                            {
                                new RowDefinition
                                {
                                    Height = GridLength.Auto
                                }
                            },
                            Margin = new Thickness(0, 13, 0, 13),
                            Children =
                            {
                                new ViewWithGridPosition(new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.Start,
                                    Orientation = StackOrientation.Horizontal,
                                    Spacing = 0,
                                    Padding = new Thickness(0,0,2,0),
                                    Children =
                                    {
                                        new StackLayout
                                        {
                                            Children =
                                            {
                                                new CyvotorRadioButton
                                                {
                                                    // The radio button ignores touch, so a tap on it
                                                    // reaches the enclosing stack and runs
                                                    // TapItemCommand with the item id. Its checked and
                                                    // enabled states come only through the two-way
                                                    // bindings to the option.
                                                    InputTransparent = true,
                                                    HorizontalOptions = LayoutOptions.Start,
                                                    VerticalOptions = LayoutOptions.Start,
                                                    Group = groupRadioAnchor
                                                }.Bind(CyvotorRadioButton.CheckedProperty, nameof(OptionDetail.IsChecked), mode: BindingMode.TwoWay)
                                                .Bind(VisualElement.IsEnabledProperty, nameof(OptionDetail.IsEnabled), mode: BindingMode.TwoWay)

                                            }
                                        },
                                        new StackLayout
                                        {
                                            HorizontalOptions = LayoutOptions.StartAndExpand,
                                            VerticalOptions = LayoutOptions.Start,
                                            Padding = new Thickness(0, 4, 0, 0),
                                            Spacing = 2,
                                            Children =
                                            {
                                                new Label
                                                {
                                                    // The title and the quota below it are bound to the
                                                    // option, so changes raised by the option update
                                                    // them in place without rebuilding the row.
                                                    Style = (Style) Current.Resources[Constants.DynamicResources.LabelNormal],
                                                    FontSize = 14
                                                }.Bind(Label.TextProperty, nameof(OptionDetail.Title)),
                                                new Label
                                                {
                                                    Style = (Style) Current.Resources[Constants.DynamicResources.LabelNormalShadow],
                                                    FontSize = 14
                                                }.Bind(Label.TextProperty, nameof(OptionDetail.Quota))
                                            }
                                        }
                                    }
                                }.AddStackLayoutGestureRecognizer(new TapGestureRecognizer()
                                    .Bind(TapGestureRecognizer.CommandProperty, nameof(OptionDetailsViewModel.TapItemCommand), source: model)
                                    .Bind(TapGestureRecognizer.CommandParameterProperty, nameof(OptionDetail.ItemId))),
                                    0, 0, 1, 1),
                                new ViewWithGridPosition(new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.EndAndExpand,
                                    VerticalOptions = LayoutOptions.Start,
                                    Padding = new Thickness(5, 4, 0, 0),
                                    Spacing = 0,
                                    Children =
                                    {
                                        new Label
                                        {
                                            // The text type is set before the text, so HTML price
                                            // content is interpreted as HTML when it is assigned.
                                            Style = (Style) Current.Resources[Constants.DynamicResources.LabelNormal],
                                            FontSize = 14,
                                            HorizontalOptions = LayoutOptions.End,
                                            TextType = propertyModel.TextType,
                                            Text = propertyModel.Value
                                        }, new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            HorizontalOptions = LayoutOptions.End,
                                            Spacing = 6,
                                            Children =
                                            {
                                                new Label
                                                {
                                                    // Tapping anywhere in this right-hand stack, price
                                                    // included, runs ExpandDetailsCommand with the row's
                                                    // item id.
                                                    Style = (Style) Current.Resources[Constants.DynamicResources.LabelNormalShadow],
                                                    FontSize = 14,
                                                    HorizontalOptions = LayoutOptions.End,
                                                    Text = CommonResources.ExpanderMore
                                                },
                                                new Label
                                                {
                                                    TextColor = (Color) Current.Resources[Constants.DynamicResources.ArrowShadowColor]
                                                }.Bind(VisualElement.StyleProperty, nameof(OptionDetail.DetailsVisible), converter: (IValueConverter) Current.Resources[Constants.DynamicResources.BooleanArrowUpDownConverter])
                                            }
                                        }
                                    }
                                }.AddStackLayoutGestureRecognizer(new TapGestureRecognizer()
                                    .Bind(TapGestureRecognizer.CommandProperty, nameof(OptionDetailsViewModel.ExpandDetailsCommand), source: model)
                                    .Bind(TapGestureRecognizer.CommandParameterProperty, nameof(OptionDetail.ItemId))),
                                    0, 1, 1, 1)
                            }
                        },
                        new BoxView
                        {
                            Margin = new Thickness(-10, 0, -20, 0),
                            Style = (Style) Current.Resources[Constants.DynamicResources.SeparatorNoMargin]
                        }.Bind(IsVisibleProperty, nameof(OptionDetail.SeparatorVisible)),
                        new StackLayout
                        {
                            Margin = new Thickness(0, -20, 0, -4),
                            Spacing = 0,
                            Children =
                            {
                                new Label
                                {
                                    // The triangle shares the grey of the details panel and sits
                                    // over the panel's top edge through the negative margins,
                                    // forming a pointer. The whole block is shown only while
                                    // DetailsVisible is true.
                                    Text = "▲",
                                    Scale = 1.75,
                                    HorizontalOptions = LayoutOptions.EndAndExpand,
                                    TextColor = (Color) Current.Resources[Constants.DynamicResources.StackLayoutBackgroundGrey]
                                },
                                new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Margin = new Thickness(-9, -5, -19, 0),
                                    Padding = new Thickness(20, 10, 10, 10),
                                    Spacing = 0,
                                    BackgroundColor = (Color) Current.Resources[Constants.DynamicResources.StackLayoutBackgroundGrey],
                                    Children =
                                    {
                                        contentStackLayout
                                    }
                                }
                            }
                        }.Bind(IsVisibleProperty, nameof(OptionDetail.DetailsVisible))
                    }
                });
            });

            
            // Added after all rows are built, so each group appears as one complete frame.
            MainContent.Children.Add(frameArea);
        }
        
        /// <summary>
        /// Runs on the UI thread when the active profile changes. It stays in the options area only
        /// if packages-and-option-group visibility, availability for closed items and option group
        /// visibility are all granted; if any of the three is false it awaits the return to the
        /// landing page.
        /// </summary>
        private async void RefreshPageOnProfileChange()
        {
            var isItemAvailableForClosed = AppUserPermissions.IsItemAvailableForClosed();

            var returnBackToLandingPage = !(AppUserPermissions.IsPackagesAndOptionGroupVisible() && isItemAvailableForClosed
                                            && AppUserPermissions.IsOptionGroupVisible());
            if (returnBackToLandingPage)
            {
                await viewModelBase.ReturnToLanding();
            }
            else
            {
                // Return back to options
                ((OptionDetailsViewModel)viewModelBase).ReturnToOptions();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Subscriptions are made before the view model's appearing logic runs, so any event
            // that logic publishes already has this page as a subscriber. Both handlers are
            // marshalled to the UI thread because they touch views.
            _eventAggregator.GetEvent<OptionDetailsChangedEvent>().Subscribe(RenderUI, ThreadOption.UIThread);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, ThreadOption.UIThread);
            viewModelBase.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Paired with the subscriptions in OnAppearing, so a hidden page neither rebuilds nor
            // navigates. The next appearance subscribes again.
            _eventAggregator.GetEvent<OptionDetailsChangedEvent>().Unsubscribe(RenderUI);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);
            viewModelBase.OnDisappearing();
        }

        /// <summary>
        /// Forwards navigation parameters to the view model. The null-conditional skips the call
        /// when no binding context is set, but a binding context of another type makes the cast
        /// throw.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            ((OptionDetailsViewModel)BindingContext)?.OnNavigatedTo(parameters);
        }
    }
}
