/*
 * Builds the landing page's radial usage bars, lays them out in a two-column grid, and runs the
 * page's lifecycle and back-button handling. AddProgressBar turns a spent and an available amount
 * into a hidden bar-plus-label layout inside BarGrid and hands both to OnBarDataPrepared, which
 * records them in the paired _activeBars and _activeBarLayouts lists. RenderProgressBars must run
 * after every bar has been added: it places each recorded layout, then reveals it and starts its
 * animations. OnAppearing subscribes the page's render handlers to event-aggregator events, and
 * OnDisappearing unsubscribes the same handlers and clears the bar state.
 */
using System;
using System.Linq;
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Exceptions;
using NORVARIO.SelfCare.App.Extensions;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization.General;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using NORVARIO.SelfCare.App.ViewModels.General;
using Prism;
using Prism.Events;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.General
{
    public partial class Landing : CyvotorContentPage
    {
        #region Progress bar logic

        /// <summary>
        /// Adds a progress bar into the progress bar container
        /// </summary>
        /// <param name="model">The model</param>
        /// <param name="spentValue">The spent value</param>
        /// <param name="spentValueText">The spent value text</param>
        /// <param name="availableValue">The available value</param>
        /// <param name="availableValueText">The available value text</param>
        /// <param name="labelText">The description text</param>
        /// <param name="disclaimer">The disclaimer information</param>
        private void AddProgressBar(LandingViewModel model, decimal? spentValue, string spentValueText, decimal? availableValue, string availableValueText, string labelText, string disclaimer)
        {
            _loggerService.Trace("PageAction", "[Page:Landing] AddProgressBar");
            
            // With no spent value no bar is built; OnBarDataPrepared is still called with only the
            // model, and it returns after logging without recording anything.
            if (!spentValue.HasValue)
            {
                OnBarDataPrepared(model);
                return;
            }

            // Because spentValue has a value here, GetBarType can only yield Black when
            // availableValue is null.
            var barType = GetBarType(spentValue, availableValue);

            // An infinite bar shows the infinity icon and no max text, and every other type shows
            // the max text and no icon, so exactly one of the two is set.
            CyvotorRadialProgressBar bar = new CyvotorRadialProgressBar
            {
                PrepareForAnimation = true,
                BarType = barType,
                CurrentValue = (double)spentValue.Value,
                MaxValueText = barType != BarType.BlackInfinite ? availableValueText : null,
                CurrentValueText = spentValueText,
                MaxValueIcon = barType == BarType.BlackInfinite ? "Icon_Infinity" : null,
                MaxValueIconWidth = 37,
                MaxValueIconHeight = 17,
                HorizontalOptions = LayoutOptions.Center,
                Disclaimer = disclaimer,
                DisclaimerCommand = "ShowRadialBarDisclaimer"
            };
            
            // MaxValue is only assigned for a non-negative amount, so a null amount or the -1
            // infinite marker leaves the control's own default maximum in place.
            if (availableValue.HasValue && availableValue >= 0)
            {
                bar.MaxValue = (double)availableValue.Value;
            }

            // The layout starts invisible, fully transparent and at zero scale; it sits in BarGrid
            // unseen until RenderProgressBars makes it visible and LayoutFadeInScale brings
            // opacity and scale up to 1.
            var barDataLayout = new StackLayout
            {
                Opacity = 0,
                Scale = 0,
                Spacing = 0,
                IsVisible = false,
                Children =
                {
                    bar,
                    new Label
                    {
                        Text = labelText,
                        HorizontalOptions=LayoutOptions.Center,
                        Style = (Style)Application.Current.Resources["LabelNormalShadow"],
                        FontSize = 14,
                        HorizontalTextAlignment = TextAlignment.Center,
                        Margin = new Thickness(0, 5, 0, 0)
                    }
                }
            };

            // The layout joins the grid here with no row or column yet; RenderProgressBars assigns
            // its position later.
            BarGrid.Children.Add(barDataLayout);
            OnBarDataPrepared(model, bar, barDataLayout);
        }

        /// <summary>
        /// Gets a bar type based on the value of a spent amount and the available amount
        /// </summary>
        /// <param name="currentValue">The spent amount</param>
        /// <param name="maxValue">The total or available amount</param>
        /// <returns>The bar type</returns>
        private BarType GetBarType(decimal? currentValue, decimal? maxValue)
        {
            // Blue is the default, and the checks run in order, so the first match wins. Example:
            // spent 12 with available 10 gives Red; spent 10 with available 10 stays Blue because
            // equal is not over; available -1 gives BlackInfinite before any comparison, so it can
            // never turn Red.
            BarType barType = BarType.Blue;

            if (!(maxValue.HasValue && currentValue.HasValue))
            {
                barType = BarType.Black;
            }
            else if (maxValue == -1)
            {
                barType = BarType.BlackInfinite;
            }
            else if (currentValue > maxValue)
            {
                barType = BarType.Red;
            }

            return barType;
        }

        /// <summary>
        /// Used to add prepared bar data to corresponding list holders. 
        /// </summary>
        /// <param name="model">The view model reference</param>
        /// <param name="element">The element.</param>
        /// <param name="layout">The bar label data</param>        
        private void OnBarDataPrepared(LandingViewModel model, VisualElement element = null, StackLayout layout = null)
        {
            _loggerService.Trace("PageAction", "[Page:Landing] OnBarDataPrepared");
            
            // A null element is the path AddProgressBar takes when there is no spent value;
            // nothing is recorded.
            if (element == null)
            {
                return;
            }

            // Exact type match, so a subclass of CyvotorSlimProgressBar is not taken as the quick
            // usage bar.
            if (element.GetType() == typeof(CyvotorSlimProgressBar))
            {
                // The slim bar is kept on its own with no layout and replaces any earlier
                // reference; RenderProgressBars animates it separately.
                _quickUsageBar = (CyvotorSlimProgressBar)element;
                return;
            }

            // A radial element arriving without a layout is dropped, which keeps the two lists the
            // same length.
            if (layout == null)
            {
                return;
            }

            // Both lists grow together, so _activeBarLayouts[i] always holds the layout of
            // _activeBars[i]; RenderProgressBars indexes one list with the other's count. The cast
            // below throws if the element is not a radial bar.
            _activeBarLayouts.Add(layout);
            _activeBars.Add((CyvotorRadialProgressBar)element);
        }

        /// <summary>
        /// Reposition and animate the progress bars in grid, and determines if progress bars are supported and active
        /// </summary>
        /// <param name="model">The view model reference</param>
        private void RenderProgressBars(LandingViewModel model)
        {
            _loggerService.Trace("PageAction", "[Page:Landing] RenderProgressBars");
            
            if (_quickUsageBar != null)
            {
                // The quick bar is re-animated to the progress it already holds, after animation
                // is switched on.
                double currentValue = _quickUsageBar.Progress;
                _quickUsageBar.EnableAnimation = true;
                _quickUsageBar.AnimateProgress(currentValue);
            }

            // With no radial bars the usage progress area is hidden and no layout work is done.
            if (_activeBars.Count == 0)
            {
                model.ShowUsageProgress = false;
                return;
            }
            
            // Bars go two per row, and the row is i / 2. Example with 3 bars: i=0 goes to column 0
            // of row 0, i=1 to column 1 of row 0, and i=2, the last item at an even index, spans
            // both columns of row 1 so it sits centred. With 4 bars, i=2 and i=3 share row 1.
            for (int i = 0; i < _activeBars.Count; i++)
            {
                if (i % 2 == 0 && i < _activeBars.Count - 1)
                {
                    //Item at even position and not last item
                    Grid.SetColumn(_activeBarLayouts[i], 0);
                    // The span is reset on every branch because a layout may still carry a span
                    // from an earlier placement.
                    Grid.SetColumnSpan(_activeBarLayouts[i], 1);
                    Grid.SetRow(_activeBarLayouts[i], i / 2);
                }
                else if (i % 2 == 1)
                {
                    //Item at odd position
                    Grid.SetColumn(_activeBarLayouts[i], 1);
                    Grid.SetColumnSpan(_activeBarLayouts[i], 1);
                    Grid.SetRow(_activeBarLayouts[i], i / 2);
                }
                else
                {
                    //Item at even position, odd bar count and last item
                    Grid.SetColumn(_activeBarLayouts[i], 0);
                    Grid.SetColumnSpan(_activeBarLayouts[i], 2);
                    Grid.SetRow(_activeBarLayouts[i], i / 2);
                }

                // Index 2 onward is the second row or later, so only those layouts get a 10-unit
                // top gap; the first row keeps a zero margin.
                _activeBarLayouts[i].Margin = i > 1 ? new Thickness(0, 10, 0, 0) : 0;
            }

            // ShowUsageProgress ends up false on both the empty path and this one.
            model.ShowUsageProgress = false;
            // Runs over the layout count and indexes _activeBars with the same i, relying on the
            // two lists being paired.
            for (var i = 0; i < _activeBarLayouts.Count; i++)
            {
                _activeBarLayouts[i].IsVisible = true;
                LayoutFadeInScale(_activeBarLayouts[i]);
                _activeBars[i].Animate();
            }
        }
        #endregion

        /// <summary>
        /// Animate layout fade in and scale
        /// </summary>
        /// <param name="layout">Layout to be animated</param>
        private void LayoutFadeInScale(StackLayout layout)
        {
            // Every 0.02 s the timer adds 0.02 to the layout's opacity, so going from 0 to past 1
            // takes about 50 ticks, roughly one second. Once the value passes 1, the unqualified
            // Opacity set below is the page's own property; the layout receives the value above 1,
            // and returning false stops the timer.
            Device.StartTimer(TimeSpan.FromSeconds(0.02), () =>
            {
                var opacity = layout.Opacity;
                opacity += 0.02;
                if (opacity > 1)
                {
                    Opacity = 1;
                    layout.Opacity = opacity;
                    return false;
                }
                layout.Opacity = opacity;
                return true;
            });
            // The scale animation starts at the same time as the timer and finishes in 600 ms,
            // before the fade does.
            layout.CyvotorScaleTo(1, 600, Easing.SinOut);
        }

        private static string GetConvertedDataText(decimal? value)
        {
            // A null value yields an empty string.
            string convertedValue = string.Empty;

            if (!value.HasValue)
            {
                return convertedValue;
            }
            
            // Values at or above Gigabyte are divided by it and get a GB suffix. Smaller values
            // are only truncated and get an MB suffix.
            if (value >= Gigabyte)
            {
                value = value / Gigabyte;
                value = HelperFunctions.TruncateDecimal(value);

                // ToString uses the current culture, and only a '.' decimal separator is swapped
                // for a comma.
                convertedValue = value.ToString().Replace(".", ",") + " GB";
            }
            else
            {
                value = HelperFunctions.TruncateDecimal(value);
                convertedValue = value.ToString().Replace(".", ",") + " MB";
            }

            return convertedValue;
        }

        protected override void OnDisappearing()
        {
            // The handlers unsubscribed here are the ones OnAppearing subscribes, so handlers do
            // not run while the page is hidden and do not pile up when it appears again. After
            // that the page resets visibility and clears the bars before the view model is told
            // last.
            base.OnDisappearing();
            _eventAggregator.GetEvent<QuickUsageReceivedEvent>().Unsubscribe(RenderQuickUsageData);
            _eventAggregator.GetEvent<MobilePaymentsReceivedEvent>().Unsubscribe(RenderMobilePaymentsData);
            _eventAggregator.GetEvent<CustomerProfileReceivedEvent>().Unsubscribe(RenderCustomerProfileData);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);
            _eventAggregator.GetEvent<PrepaidAccountDataReceivedEvent>().Unsubscribe(RenderPrepaidAccountData);
            _eventAggregator.GetEvent<MyDeviceDataReceived>().Unsubscribe(RenderMyDeviceData);
            _eventAggregator.GetEvent<ProfileDataReceivedEvent>().Unsubscribe(RenderProfileInfoBoxes);
            _eventAggregator.GetEvent<TnpsDataReceivedEvent>().Unsubscribe(RenderTnpsInfoBoxes);
            _eventAggregator.GetEvent<CombineAndSaveReceivedEvent>().Unsubscribe(RenderCombineAndSavePromotion);
            _eventAggregator.GetEvent<EbillInfoboxEvent>().Unsubscribe(RenderEbillInfobox);
            _eventAggregator.GetEvent<RenderZppInfoBoxEvent>().Unsubscribe(RenderZppInfobox);
            ResetVisibility();
            ClearAndDispose();
            this.viewModelBase.OnDisappearing();
        }

        /// <summary>
        /// Handled in page (code behind) because of lague when calling it from viewModel 
        /// </summary>
        private async void RefreshPageOnProfileChange()
        {
            // A page with no view model has nothing to refresh.
            if (viewModelBase == null)
            {
                return;
            }

            await viewModelBase.ReturnToLanding(); 
        }

        private void ClearQuickUsageData()
        {
            // The grid children and both lists are cleared together under the lock, so the lists
            // stay paired and the next render starts from empty.
            lock (_quickUsageLock)
            {
                BarGrid.Children.Clear();
                _activeBarLayouts.Clear();
                _activeBars.Clear();
            }
        }
        
        private void ClearMobilePaymentsData()
        {
            lock (_mobilePaymentsLock)
            {
                // The grid is cleared only when a payments bar exists, but the payments layout is
                // hidden in every case.
                if (_mobilePaymentsProgressBar != null)
                {
                    MobilePaymentsGrid.Children.Clear();
                    _mobilePaymentsProgressBar = null;
                }

                MobilePaymentsLayout.IsVisible = false;
            }
        }

        private void ClearAndDispose()
        {
            ClearQuickUsageData();
            ClearMobilePaymentsData();
            // Forces a garbage collection right after the bar and payments references have been
            // released.
            GC.Collect();
        }

        private void ResetVisibility()
        {
            // Runs on both appearing and disappearing, so these elements start hidden each time
            // the page is shown.
            CustomerProfileChevron.IsVisible = false;
            CustomerProfilePackageNameError.IsVisible = false;
            CustomerProfilePackageName.IsVisible = false;
            BindingExpirationLayout.IsVisible = false;
            MyDeviceChevron.IsVisible = false;
            CustomerProfileChevron.IsVisible = false;
            MyDeviceNameError.IsVisible = false;
            CustomerProfilePackageNameError.IsVisible = false;
            BindingExpirationLayout.IsVisible = false;
            MyDeviceName.IsVisible = false;
            PrepaidAccountDataLayout.IsVisible = false;
            ChangeDeviceLayout.IsVisible = false;
            CombineAndSaveMembers2.IsVisible = false;
            
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Without a binding context the method returns before subscribing, resetting or
            // notifying the view model.
            if (this.BindingContext == null)
            {
                return;
            }

            // ThreadOption.UIThread makes Prism call each handler on the UI thread, since the
            // handlers change views.
            _eventAggregator.GetEvent<QuickUsageReceivedEvent>().Subscribe(RenderQuickUsageData, ThreadOption.UIThread);
            _eventAggregator.GetEvent<MobilePaymentsReceivedEvent>().Subscribe(RenderMobilePaymentsData, ThreadOption.UIThread);
            _eventAggregator.GetEvent<CustomerProfileReceivedEvent>().Subscribe(RenderCustomerProfileData, ThreadOption.UIThread);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, ThreadOption.UIThread);
            _eventAggregator.GetEvent<PrepaidAccountDataReceivedEvent>().Subscribe(RenderPrepaidAccountData, ThreadOption.UIThread);
            _eventAggregator.GetEvent<MyDeviceDataReceived>().Subscribe(RenderMyDeviceData, ThreadOption.UIThread);            
            _eventAggregator.GetEvent<ProfileDataReceivedEvent>().Subscribe(RenderProfileInfoBoxes, ThreadOption.UIThread);            
            _eventAggregator.GetEvent<TnpsDataReceivedEvent>().Subscribe(RenderTnpsInfoBoxes, ThreadOption.UIThread);            
            _eventAggregator.GetEvent<CombineAndSaveReceivedEvent>().Subscribe(RenderCombineAndSavePromotion, ThreadOption.UIThread);
            _eventAggregator.GetEvent<EbillInfoboxEvent>().Subscribe(RenderEbillInfobox, ThreadOption.UIThread);
            _eventAggregator.GetEvent<RenderZppInfoBoxEvent>().Subscribe(RenderZppInfobox, ThreadOption.UIThread);
            ResetVisibility();
            SetActiveNumberAndEnableCards();
            this.viewModelBase.OnAppearing();
        }

        public override bool CyvotorBackPressed()
        {
            var viewModel = (LandingViewModel)this.viewModelBase;
            // At most one overlay is closed per back press, and the radial bar disclaimer is
            // checked before the GDPR infobox. The method returns false after closing an overlay
            // and true when none was open.
            if (viewModel.DisplayRadialBarDisclaimer == true)
            {
                viewModel.DisplayRadialBarDisclaimer = false;
                return false;
            }

            if (viewModel.ShowGdprInfoBox == true)
            {
                viewModel.ShowGdprInfoBox = false;
                return false;
            }
            return true;
        }

        private void RenderZppInfobox()
        {
            _loggerService.Trace("PageAction", "[Page:Landing] RenderZppInfobox");
            
            var model = (LandingViewModel)viewModelBase;

            // The as-style null check covers a page whose view model has not been set; a view
            // model of another type would already have failed the cast above.
            if (model == null)
            {
                return;
            }

            // When the flag is off, any infobox shown earlier is removed.
            if (model.ShowZppInfobox == false)
            {
                ZppNotificationPlaceholder.Content = null;
                return;
            }
            
            var infobox = UiHelpers.CreateInfoBox(LandingResources.ZppDftInfoboxText, false, null, null, true, "CloseZppInfobox");
            // Assigning Content replaces any infobox already in the placeholder, so repeated
            // events do not stack infoboxes.
            ZppNotificationPlaceholder.Content = infobox;
        }
    }
}
