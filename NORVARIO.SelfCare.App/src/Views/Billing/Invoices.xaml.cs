/*
 * Code-behind for the invoices page, which builds its list of bill cards in code each time the
 * bills arrive. OnAppearing subscribes to the bills-received and profile-change events on the UI
 * thread and then lets the view model appear, and OnDisappearing undoes both. DisplayData reads
 * the view model's bills and either returns to the landing page, shows a no-data label or fills
 * TopScrollView with one card per bill from CreateInvoiceBox. Each card binds its taps by command
 * name against the binding context it inherits, so the view model must expose those commands. A
 * profile change reruns the disappear and appear cycle, or leaves the page when invoices may no
 * longer be shown.
 */
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.Billing;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Extensions;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using NORVARIO.SelfCare.App.ViewModels.Billing;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Bills;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static NORVARIO.SelfCare.App.Extensions.GridExtensions;
using Constants = NORVARIO.SelfCare.App.Domain.Constants;
using Binding = Xamarin.Forms.Binding;

namespace NORVARIO.SelfCare.App.Views.Billing
{
    public partial class Invoices : CyvotorContentPage
    {
        /// <summary>
        /// Used only to subscribe and unsubscribe the two page-level events.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        public Invoices(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Handler for ActiveUserProfileChangeEvent; async void because it is an event callback and
        /// nothing awaits it.
        /// </summary>
        private async void RefreshPageOnProfileChange()
        {
            // Goes through the full disappearing path first, so both event handlers are removed
            // and the view model is told to disappear before anything is decided for the new
            // profile.
            OnDisappearing();
            // The new profile may lack invoice rights, in which case the page must not resubscribe
            // and instead navigates back to landing.
            if (!AppUserPermissions.IsInvoicesItemVisible())
            {
                await viewModelBase.ReturnToLanding();
            }
            else
            {
                // Resubscribes the handlers and lets the view model appear again, which reloads
                // the page for the new profile.
                OnAppearing();
            }
        }

        /// <summary>
        /// Handler for BillsReceivedEvent that rebuilds the scroll view content from the view
        /// model's current bills; each exit path after the checks clears ShowProgress.
        /// </summary>
        private async void DisplayData()
        {
            // Does nothing unless the binding context is an InvoicesViewModel that is still
            // active, so events reaching an inactive page build no views.
            if (viewModelBase is InvoicesViewModel model
                && model.IsActive
            )
            {
                // A null Bills object is treated as a failed load and sends the user back to the
                // landing page rather than showing an empty list.
                if (model.Bills == null)
                {
                    await model.ReturnToLanding();
                    model.ShowProgress = false;
                    return;
                }

                // A present but null or empty BillInfos list is a valid result and shows the
                // localized no-data label in place of any earlier cards.
                if (model.Bills?.BillInfos == null
                    || !model.Bills.BillInfos.Any())
                {
                    TopScrollView.Content = new Label()
                    {
                        Margin = new Thickness(10,0,5,30),
                        Text = Localization.CommonResources.NoData,
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                        Style = (Style)Application.Current.Resources["LabelNormal"],
                        FontSize = 14
                    };
                    model.ShowProgress = false;
                    return;
                }

                // The outer stack holding every card; it replaces the scroll content as a whole,
                // so earlier cards are dropped on each call.
                StackLayout totalBills = new StackLayout
                {
                    Margin = new Thickness(5, 0, 5, 30),
                    Orientation = StackOrientation.Vertical,
                };

                foreach (var bill in model.Bills.BillInfos)
                {
                    // The same SpecRequests list is passed to every card, so each bill that may
                    // show specifications gets one link per request.
                    StackLayout currentBill = CreateInvoiceBox(bill, model.Bills.SpecRequests);
                    totalBills.Children.Add(currentBill);
                }
                TopScrollView.Content = totalBills;
                model.ShowProgress = false;
            }
        }

        /// <summary>
        /// Builds one card: a header with month, year, amount, status and due date, a bottom row
        /// with an optional pay button and an expand toggle, and a hidden details section with PDF
        /// links.
        /// </summary>
        private StackLayout CreateInvoiceBox(Payment payment, List<SpecReqInfo> billsSpecRequests)
        {
            Grid contentGrid = new Grid()
            {
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition {Height = GridLength.Auto},
                },
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition {Width = GridLength.Star},
                    new ColumnDefinition {Width = GridLength.Auto},
                },
                Children =
                {
                    new ViewWithGridPosition(view: new StackLayout
                    {
                        Orientation = StackOrientation.Vertical,
                        Children =
                        {
                            new Label
                            {
                                // Period label, for example a Month of "march" and Year 2024 would
                                // read "March 2024" if UpperCaseFirst capitalizes the first
                                // letter.
                                Text = HelperFunctions.UpperCaseFirst(payment.Month)  + " "  +  payment.Year,
                                Style = (Style) Application.Current.Resources["LabelNormal"],
                                FontSize = 20
                            },
                            new StackLayout
                            {
                                Orientation = StackOrientation.Horizontal,
                                Children =
                                {
                                    new Label
                                    {
                                        // Amount text comes preformatted from FormatAmount, with
                                        // the euro sign appended.
                                        Text = payment.FormatAmount +" €",
                                        Style = (Style) Application.Current.Resources["LabelNormal"],
                                        FontSize = 20,
                                    },
                                    new Label
                                    {
                                        Text = payment.Status.Equals(Localization.Billing.InvoicesResources.StatusPaid)
                                            ? Localization.Billing.InvoicesResources.AlreadyPaidLabel
                                            : payment.Status.Equals(Localization.Billing.InvoicesResources.StatusInProgress)
                                                ? Localization.Billing.InvoicesResources.InProgressLabel
                                                : string.Empty,
                                        Style = (Style) Application.Current.Resources["LabelBobDemiShadow"],
                                        FontSize = 15,
                                        VerticalOptions = LayoutOptions.Center,
                                    }
                                }
                            },
                            new Label
                            {
                                Text = Localization.Billing.InvoicesResources.DueDateLabel + payment.DueDate.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture),
                                Style = (Style) Application.Current.Resources["LabelNormalShadow"],
                                FontSize = 14,
                                TextColor = payment.Status.Equals(Localization.Billing.InvoicesResources.StatusPaid)
                                    ? (Color) Application.Current.Resources["LabelShadowColor"]
                                    : (Color) Application.Current.Resources["LabelErrorColor"]
                            }
                        }
                    }, column: 0, row: 0)
                }
            };

            // Up and down chevrons sit in one AbsoluteLayout at the same position; the up arrow
            // starts hidden and both are flipped together, so one of them shows at a time.
            Label chevronUp = new Label()
            {
                Style = (Style)Application.Current.Resources["Icon_ArrowUp"],
                TextColor = (Color)Application.Current.Resources["ArrowShadowColor"],
                IsVisible = false
            };
            Label chevronDown = new Label()
            {
                Style = (Style)Application.Current.Resources["Icon_ArrowDown"],
                TextColor = (Color)Application.Current.Resources["ArrowShadowColor"]
            };
            AbsoluteLayout iconsLayout = new AbsoluteLayout()
            {
                Margin = new Thickness(10, 2, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                Children = { chevronUp, chevronDown },
            };

            // Running estimate of the details section height, 42 per link, used later to decide
            // how far to scroll when the section opens.
            int detailsHeight = 0;
            var invoiceFile = payment.CanViewBill;
            var specificationFile = payment.CanViewBillSpec;
            // The toggle is added when either flag is set, even if no specification link ends up
            // being built because the request list is null or empty.
            var needToExpand = invoiceFile || specificationFile;
            if (invoiceFile)
            {
                // Counts the invoice link; for example an invoice link plus two specification
                // links gives 126.
                detailsHeight += 42;
            }

            // Hidden until the expand toggle is tapped.
            StackLayout detailsFrame = new StackLayout()
            {
                Spacing = 0,
                IsVisible = false,
            };

            if (invoiceFile)
            {
                detailsFrame.Children.Add(new StackLayout
                {
                    Spacing = 0,
                    Children =
                    {
                        new BoxView
                        {
                            // Negative side margins let the separator run past the horizontal
                            // padding of the enclosing frame.
                            Margin = new Thickness(-20,10,-20,10),
                            Style = (Style)Application.Current.Resources["Separator"]
                        },
                        new Label()
                        {
                            Style = (Style)Application.Current.Resources["LabelNormalLink"],
                            Text = Localization.Billing.InvoicesResources.InvoiceFileLink,
                        }
                    },
                    GestureRecognizers =
                    {
                        new TapGestureRecognizer { CommandParameter = payment.BillId }.Bind(TapGestureRecognizer.CommandProperty, new Binding(nameof(InvoicesViewModel.GetInvoicePdf)))
                    }
                });
            }

            // Specification links need both the flag and at least one request; each request adds
            // one link and 42 to the height estimate.
            if (specificationFile
                && billsSpecRequests != null
                && billsSpecRequests.Any())
            {
                foreach (var spec in billsSpecRequests)
                {
                    detailsHeight += 42;
                    detailsFrame.Children.Add(new StackLayout
                    {
                        Spacing = 0,
                        Margin = new Thickness(0, 10, 0, 0),
                        Children =
                        {
                            new Label()
                            {
                                // Link text names the service, and the tap parameter carries the
                                // bill id together with that request's Ban, Ben, Service and
                                // ServiceType.
                                Style = (Style)Application.Current.Resources["LabelNormalLink"],
                                Text = Localization.Billing.InvoicesResources.DetailedInvoiceFileLink + " (" + spec.Service + ")",
                            }
                        },
                        GestureRecognizers =
                        {
                            new TapGestureRecognizer {CommandParameter = new DetailedInvoiceRequest(payment.BillId, spec.Ban, spec.Ben, spec.Service, spec.ServiceType)}
                                .Bind(TapGestureRecognizer.CommandProperty, new Binding(nameof(InvoicesViewModel.GetDetailedInvoicePdf)))
                        }
                    });
                }
            }

            // Bottom row of the card; the pay button goes to column 0 and the expand toggle to
            // column 1, both in row 0.
            Grid bottomInfoGrid = new Grid()
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition {Height = GridLength.Auto},
                    new RowDefinition {Height = GridLength.Star},
                },
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition {Width = GridLength.Auto},
                },
            };
            // The pay button only exists for bills that can still be paid.
            if (payment.CanPayBill)
            {
                CyvotorBobButton payButton = new CyvotorBobButton()
                {
                    Text = " " + Localization.Billing.InvoicesResources.PayLabel + " ",
                    HorizontalOptions = LayoutOptions.End,
                    Style = (Style)Application.Current.Resources["MainButton"],
                    Margin = new Thickness(0, 0, 0, 0),
                    VerticalOptions = LayoutOptions.Start,
                    CommandParameter = payment.BillId
                };
                // Binds by name, so PayInvoiceCommand is resolved against the binding context and
                // receives the BillId set above as its parameter.
                payButton.Bind(CyvotorBaseButton.CommandProperty, new Binding(nameof(InvoicesViewModel.PayInvoiceCommand)));
                bottomInfoGrid.Children.Add( new ViewWithGridPosition(view: payButton, column: 0, row: 0));
            }

            // Places the bottom row below the header in the content grid.
            contentGrid.Children.Add(new ViewWithGridPosition(view: bottomInfoGrid, column: 0, row: 1));

            // The inner frame stacks the header grid above the details section, so opening details
            // grows the card downward.
            StackLayout residentialInnerFrame = new StackLayout()
            {
                Style = (Style)Application.Current.Resources["InnerFrame"],
                Orientation = StackOrientation.Vertical,
                Children =
                {
                    contentGrid,
                    detailsFrame,
                },
            };
            // The returned card; its Y and Height are read in the toggle command to compute the
            // scroll target.
            StackLayout residentialFrame = new StackLayout()
            {
                Style = (Style)Application.Current.Resources["OuterFrame"],
                Margin = 5,
                Children = { residentialInnerFrame },
            };

            // Without an invoice or specification file there is nothing to reveal, so no toggle is
            // added.
            if (needToExpand)
            {
                StackLayout expandTapBoxLayout = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.End,
                    Spacing = 0,
                    Children =
                    {
                        new Label()
                        {
                            Text = Localization.Billing.InvoicesResources.InvoicesLabel,
                            Style = (Style)Application.Current.Resources["LabelNormalShadow"],
                            FontSize = 14
                        },
                        iconsLayout
                    },
                    GestureRecognizers =
                    {
                        new TapGestureRecognizer
                        {
                            // Toggles the details and the chevrons together, then scrolls so the
                            // bottom of the opened card comes into view.
                            Command = new Prism.Commands.DelegateCommand(async () =>
                            {
                                detailsFrame.IsVisible = !detailsFrame.IsVisible;
                                chevronUp.IsVisible = !chevronUp.IsVisible;
                                chevronDown.IsVisible = !chevronDown.IsVisible;
                                // Target is the card's bottom plus the estimated details height
                                // minus the viewport height; for example Y 400, Height 150,
                                // details 84 and viewport 500 give 134. The estimate is added
                                // because the card's measured Height need not include the details
                                // just made visible.
                                var jumpTo = residentialFrame.Y + residentialFrame.Height + detailsHeight - TopScrollView.Height;
                                // Only scrolls when opening and only downward; if ScrollY is
                                // already 134 or more, nothing moves.
                                if (detailsFrame.IsVisible
                                    && TopScrollView.ScrollY < jumpTo)
                                {
                                    await TopScrollView.ScrollToAsync(TopScrollView.ScrollX, jumpTo, true);
                                }
                                return;
                            })
                        }
                    }
                };

                bottomInfoGrid.Children.Add(new ViewWithGridPosition(view: expandTapBoxLayout, column: 1, row: 0));
            }

            return residentialFrame;
        }

        /// <summary>
        /// Pairs with OnAppearing so that repeated appearance cycles keep a single subscription per
        /// event and a hidden page ignores events.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _eventAggregator.GetEvent<BillsReceivedEvent>().Unsubscribe(DisplayData);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);
            // Forwards the lifecycle to the view model after the handlers are removed.
            viewModelBase?.OnDisappearing();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // ThreadOption.UIThread runs DisplayData on the UI thread, which it needs because it
            // creates and attaches views.
            _eventAggregator.GetEvent<BillsReceivedEvent>().Subscribe(DisplayData, ThreadOption.UIThread);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, ThreadOption.UIThread);
            // Subscriptions are made before the view model appears, so a BillsReceivedEvent
            // published while it loads reaches DisplayData.
            viewModelBase.OnAppearing();
        }

        /// <summary>
        /// Back navigation always goes to the landing page; the navigation task is not awaited, so
        /// false is returned immediately.
        /// </summary>
        public override bool CyvotorBackPressed()
        {
            viewModelBase.ReturnToLanding();
            return false;
        }
    }
}
