/*
 * A billing-cycle selection page whose content is built in code once the view model reports that
 * billing cycle details have arrived. While the page is showing, it listens on the Prism event
 * aggregator for two events. A details-received event runs RenderPage, which builds one row per
 * cycle entry with a radio button, a title, an expand toggle and a details panel, each bound to
 * its entry. A profile-change event sends the user back to payment settings or to the landing
 * page. Both subscriptions are added in OnAppearing and removed in OnDisappearing, and the
 * inherited viewModelBase supplies the data, commands and progress flag.
 */
using System;
using System.Linq;
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.Billing;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Extensions;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using NORVARIO.SelfCare.App.ViewModels.Billing;
using Prism.Events;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Billing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillingCycle : CyvotorBaseContentPage
    {
        /// <summary>
        /// Used only to subscribe and unsubscribe the page's two handlers as the page appears and
        /// disappears.
        /// </summary>
        readonly IEventAggregator _eventAggregator;
        private readonly ILoggerService _loggerService;

        /// <summary>
        /// InitializeComponent runs before the dependencies are stored. No events are subscribed
        /// here; that waits until the page appears, so a constructed but hidden page gets no
        /// callbacks.
        /// </summary>
        public BillingCycle(ILoggerService loggerService, IEventAggregator eventAggregator)
        {
            
            InitializeComponent();
            _eventAggregator = eventAggregator;
            _loggerService = loggerService;
        }

        /// <summary>
        /// async void because it is passed to Subscribe as a plain callback, so an exception from
        /// ReturnToLanding is not seen by the publisher. The cast throws if the page is bound to
        /// any other view model type. Only when the new profile can see both invoices and payment
        /// settings does the user go back to payment settings. In every other case, for example
        /// when invoices are visible but payment settings are not, the user goes to the landing
        /// page.
        /// </summary>
        private async void RefreshPageOnProfileChange()
        {
            var actualViewModel = (BillingCycleViewModel)viewModelBase;
            if (AppUserPermissions.IsInvoicesItemVisible() && AppUserPermissions.IsPaymentSettingsItemVisible())
            {
                actualViewModel.ReturnToPaymentSettings();
            }
            else
            {
                await actualViewModel.ReturnToLanding();
            }

        }

        /// <summary>
        /// Each call builds the whole view tree from scratch and assigns it to MainContent,
        /// replacing whatever was shown before. The guard checks model.BillingCycle.BillingCycles,
        /// but the rows come from BillingCycleDetailCollection. When the guard fails, MainContent
        /// is left unchanged and only the progress flag is cleared.
        /// </summary>
        private void RenderPage()
        {
            _loggerService.Trace("PageAction", "[Page:BillingCycle] RenderPage");
            var model = (BillingCycleViewModel) viewModelBase;
            if (model?.BillingCycle?.BillingCycles != null &&
                model.BillingCycle.BillingCycles.Any())
            {
                // The same anchor object is assigned as the Group of every row's radio button,
                // which ties all rows to one group. It is added to frameContent before any row.
                var groupRadioAnchor = new CyvotorBindableRadioGroup();
                // The negative padding and margins pull the rows tight against the inner frame's
                // edges.
                var frameContent = new StackLayout
                {
                    Padding = new Thickness(0, -10, 0, -10),
                    Spacing = 0,
                    Margin = new Thickness(-10, -5, 0, -5),
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                // Outer and inner frame styles come from the application resource dictionary by
                // key. A missing key throws when it is looked up, so these keys must exist in the
                // app resources.
                StackLayout rootStackLayout = new StackLayout
                {
                    Style = (Style)Application.Current.Resources["OuterFrame"],
                    Margin = new Thickness(10, 10, 10, -5),
                    Children =
                {
                    new StackLayout
                    {
                        Style = (Style)Application.Current.Resources["InnerFrame"],
                        Children = {frameContent}
                    }
                }
                };

                // The anchor is the first child; the row layouts are appended after it in
                // collection order.
                frameContent.Children.Add(groupRadioAnchor);

                // Each row's BindingContext is its own entry, so the path-only bindings below
                // (IsChecked, IsEnabled, Title, ItemId, DetailsVisible, SeparatorVisible, Details)
                // resolve against that entry. The two tap commands name source: model so they
                // reach the view model instead.
                model.BillingCycleDetailCollection.ForEach(billingCycle =>
                {
                    frameContent.Children.Add(new StackLayout
                    {
                        Spacing = 0,
                        Margin = new Thickness(0),
                        Padding = new Thickness(0),
                        Orientation = StackOrientation.Vertical,
                        BindingContext = billingCycle,
                        Children =
                        {
                            new Grid
                            {
                                // Two columns: the star column takes the remaining width for the
                                // radio button and title, and the auto column is sized to the
                                // "more" label and arrow. There is a single auto-height row.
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
                                    new GridExtensions.ViewWithGridPosition(new StackLayout
                                    {
                                        Orientation = StackOrientation.Horizontal,
                                        HorizontalOptions = LayoutOptions.Start,
                                        Spacing = 0,
                                        Padding = new Thickness(0, 0, 2, 0),
                                        Children =
                                        {
                                            new StackLayout
                                            {
                                                // The radio button is InputTransparent, so a tap
                                                // lands on the enclosing horizontal layout. Its
                                                // recognizer runs TapItemCommand with the entry's
                                                // ItemId, and the checked state reaches the button
                                                // through the two-way IsChecked binding rather than
                                                // through a direct touch.
                                                Children =
                                                {
                                                    new CyvotorRadioButton
                                                        {
                                                            InputTransparent = true,
                                                            HorizontalOptions = LayoutOptions.Start,
                                                            VerticalOptions = LayoutOptions.Start,
                                                            Group = groupRadioAnchor
                                                        }.Bind(CyvotorRadioButton.CheckedProperty,
                                                            new Binding("IsChecked", BindingMode.TwoWay))
                                                        .Bind(IsEnabledProperty, new Binding(nameof(billingCycle.IsEnabled),
                                                            BindingMode.TwoWay))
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
                                                        // The title label uses the LabelNormal style with a
                                                        // fixed font size of 14, and its text is bound to
                                                        // the entry's Title.
                                                        Style = (Style)Application.Current.Resources["LabelNormal"],
                                                        FontSize = 14
                                                    }.Bind(Label.TextProperty, new Binding(nameof(billingCycle.Title)))

                                                }
                                            }
                                        }
                                    }.AddStackLayoutGestureRecognizer(new TapGestureRecognizer()
                                        {
                                        }.Bind(TapGestureRecognizer.CommandProperty,
                                                new Binding(nameof(model.TapItemCommand),
                                                source: model))
                                            .Bind(TapGestureRecognizer.CommandParameterProperty,
                                                new Binding(nameof(billingCycle.ItemId)))),
                                        0, 0, 1, 1),
                                    new GridExtensions.ViewWithGridPosition(new StackLayout
                                    {
                                        HorizontalOptions = LayoutOptions.EndAndExpand,
                                        VerticalOptions = LayoutOptions.Start,
                                        Padding = new Thickness(5, 4, 0, 0),
                                        Spacing = 0,
                                        Children =
                                        {
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,
                                                HorizontalOptions = LayoutOptions.End,
                                                Spacing = 6,
                                                Children =
                                                {
                                                    new Label
                                                    {
                                                        // The "more" caption is static text. The arrow label
                                                        // next to it takes its Style from DetailsVisible
                                                        // through the BooleanArrowUpDownConverter resource,
                                                        // so its look follows the expanded state. Tapping
                                                        // this block runs ExpandDetailsCommand with the
                                                        // entry's ItemId.
                                                        Style=(Style) Application.Current.Resources["LabelNormalShadow"],
                                                        FontSize = 14,
                                                        HorizontalOptions = LayoutOptions.End,
                                                        Text = CommonResources.ExpanderMore
                                                    },
                                                    new Label
                                                    {
                                                        TextColor = (Color)Application.Current.Resources["ArrowShadowColor"],
                                                    }.Bind(StyleProperty, new Binding(nameof(billingCycle.DetailsVisible),
                                                        converter: (IValueConverter)Application.Current
                                                            .Resources["BooleanArrowUpDownConverter"]))
                                                }
                                            }
                                        }
                                    }.AddStackLayoutGestureRecognizer(new TapGestureRecognizer
                                    {

                                    }.Bind(TapGestureRecognizer.CommandProperty,
                                            new Binding(nameof(model.ExpandDetailsCommand),
                                            source: model))
                                        .Bind(TapGestureRecognizer.CommandParameterProperty, new Binding(nameof(billingCycle.ItemId))))
                                    ,
                                    0, 1, 1, 1)
                                }
                            },
                            new BoxView
                            {
                                Margin = new Thickness(-10, 0, -20, 0),
                                Style = (Style)Application.Current.Resources["SeparatorNoMargin"]
                            }.Bind(IsVisibleProperty, new Binding(nameof(billingCycle.SeparatorVisible))),
                            new StackLayout
                            {
                                Margin=new Thickness(0,-20,0,-4),
                                Spacing = 0,
                                Children =
                                {
                                    new Label
                                    {
                                        // The triangle glyph is coloured with the same grey as the
                                        // panel background and sits just above it, so it reads as
                                        // a pointer into the details box. The negative top margin
                                        // of the enclosing layout lifts the pointer and panel up
                                        // toward the row above. The pointer and the panel appear
                                        // together only while DetailsVisible is true.
                                        Text = "▲",
                                        Scale = 1.75,
                                        HorizontalOptions = LayoutOptions.EndAndExpand,
                                        TextColor=(Color)Application.Current.Resources["StackLayoutBackgroundGrey"]
                                    },
                                    new StackLayout
                                    {
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        Margin=new Thickness(-9,-5,-19,0),
                                        Padding=new Thickness(20,10,10,10),
                                        Spacing=0,
                                        BackgroundColor = (Color)Application.Current.Resources["StackLayoutBackgroundGrey"],
                                        Children =
                                        {
                                            new Label().Bind(Label.TextProperty, new Binding(nameof(billingCycle.Details)))
                                        }
                                    }
                                }
                            }.Bind(IsVisibleProperty, new Binding(nameof(billingCycle.DetailsVisible)))
                        }
                    });
                });
                // The Activate button is added only when the detail collection is non-empty and
                // CanActivate is true. Its command binding has no explicit source, unlike the row
                // commands, so it resolves against the binding context the layout inherits. Its
                // EndAndExpand vertical option pushes it to the bottom of the filled layout.
                if (model?.BillingCycleDetailCollection != null && model.BillingCycleDetailCollection.Any() &&
                    model.CanActivate)
                {
                    MainContent.Content = new StackLayout
                    {
                        Spacing = 0,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.Fill,
                        Children =
                        {
                            rootStackLayout,
                            new CyvotorBobButton()
                            {
                                Text = CommonResources.ButtonActivate,
                                HorizontalOptions = LayoutOptions.Fill,
                                Style = (Style) Application.Current.Resources["MainButton"],
                                Margin=new Thickness(20,10,20,20),
                                VerticalOptions = LayoutOptions.EndAndExpand
                            }.Bind(CyvotorBaseButton.CommandProperty,new Binding(nameof(model.ActivateCommand)))
                                
                        }
                    };
                }
                else
                {
                    // Without activation, or with an empty detail collection, only the framed list
                    // is shown and no button is added.
                    MainContent.Content = rootStackLayout;
                }
            }
            // Cleared on every call, whether or not anything was rendered, so the progress
            // indicator stops once the details event has been handled.
            model.ShowProgress = false;
        }
        /// <summary>
        /// Handlers are marshalled to the UI thread because RenderPage creates views and sets
        /// MainContent, and RefreshPageOnProfileChange navigates. Subscribing happens before
        /// viewModelBase.OnAppearing, so a details event the view model publishes while it starts
        /// up already reaches RenderPage.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, ThreadOption.UIThread);
            _eventAggregator.GetEvent<BillingCycleDetailsReceivedEvent>().Subscribe(RenderPage, ThreadOption.UIThread);
            viewModelBase.OnAppearing();
        }
        /// <summary>
        /// Unsubscribing uses the same method groups that were subscribed, so no handler keeps
        /// running for this page after it leaves the screen. The order mirrors OnAppearing: the
        /// subscriptions are removed first, then the view model is told the page has disappeared.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);
            _eventAggregator.GetEvent<BillingCycleDetailsReceivedEvent>().Unsubscribe(RenderPage);
            viewModelBase.OnDisappearing();
        }
    }
}
