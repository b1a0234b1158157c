/*
 * Fills the Landing page's dashboard cards from the LandingViewModel: a mobile payments radial
 * bar, a billing period bar with one bar per overview usage, prepaid account details, and info
 * boxes for the survey, e-bill, profile gaps and the combine-and-save promotion. Each render
 * method reads viewModelBase as a LandingViewModel, returns early when it is null, and writes
 * straight into named XAML controls. The mobile payments and quick usage renderers each hold their
 * own lock object and call their Clear method before rebuilding. Quick usage sends each bar
 * through PrepareBar to AddProgressBar, reports failures through OnBarDataPrepared, and calls
 * RenderProgressBars last.
 */
using System.Collections.Generic;
using NORVARIO.SelfCare.App.ViewModels.General;
using Xamarin.Forms.Xaml;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.Usage;
using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;
using NORVARIO.SelfCare.App.Enums;
using Prism;
using Prism.Ioc;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.General;
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Helpers;
using Bravinor.A1.SelfCare.Model.Auth;
using Prism.Commands;
using Bravinor.A1.SelfCare.Model.Campaigns;
using Prism.Unity;
using Microsoft.AppCenter.Analytics;
using Bravinor.A1.SelfCare.Model;

namespace NORVARIO.SelfCare.App.Views.General
{
    /// <summary>
    /// Landing page.
    /// </summary>
    public partial class Landing
    {
        /// <summary>
        /// Builds the mobile payments card. If usage, total or limit is missing, it shows the
        /// no-usage message and turns the progress flag off. Otherwise it builds a radial bar that
        /// compares the total with the limit. For example, TotalAmount 12.5 and Limit 50 give
        /// CurrentValue 12.5 and MaxValue 50, and both texts are formatted in the usage's own
        /// Currency.
        /// </summary>
        private void RenderMobilePaymentsData()
        {
            _loggerService.Trace("PageAction", "[Page:Landing] RenderMobilePaymentsData");
            // This is a direct cast, so a null viewModelBase stays null and reaches the early
            // return, while a view model of another type would throw InvalidCastException.
            var model = (LandingViewModel)viewModelBase;
            
            if (model == null)
            {
                return;
            }
            
            // Clearing and rebuilding run under one lock, so two overlapping calls cannot
            // interleave their inserts into MobilePaymentsGrid.
            lock (_mobilePaymentsLock)
            {
                ClearMobilePaymentsData();

                // All three values must be present because the bar below reads .Value on
                // TotalAmount and Limit, and a null there would throw InvalidOperationException.
                if (model.MobilePaymentsUsage == null ||
                    model.MobilePaymentsUsage.TotalAmount == null ||
                    model.MobilePaymentsUsage.Limit == null)
                {
                    MobilePaymentsUsageError.Text = LandingResources.Message_NoUsageData;
                    MobilePaymentsUsageError.IsVisible = true;
                    model.ShowMobilePaymentsProgress = false;
                    return;
                }
                MobilePaymentsUsageError.IsVisible = false;
                // PrepareForAnimation is set here so that the view.Animate call below, made once
                // the bar is in the grid, starts the fill.
                var view = new CyvotorRadialProgressBar
                {
                    PrepareForAnimation = true,
                    BarType = GetBarType((decimal?) model.MobilePaymentsUsage.TotalAmount,
                        (decimal?) model.MobilePaymentsUsage.Limit),
                    CurrentValue = (double) model.MobilePaymentsUsage.TotalAmount.Value,
                    MaxValue = (double) model.MobilePaymentsUsage.Limit.Value,
                    MaxValueText =
                        HelperFunctions.GetCurrency(model.MobilePaymentsUsage.Limit,
                            model.MobilePaymentsUsage.Currency),
                    CurrentValueText =
                        HelperFunctions.GetCurrency(model.MobilePaymentsUsage.TotalAmount,
                            model.MobilePaymentsUsage.Currency),
                    HorizontalOptions = LayoutOptions.Center
                };
                // The layout is hidden while the bar is inserted at index 0 and its scale and
                // opacity are zeroed, then shown again, so LayoutFadeInScale grows it from nothing
                // instead of it first appearing at full size.
                MobilePaymentsLayout.IsVisible = false;
                MobilePaymentsGrid.Children.Insert(0, view);
                MobilePaymentsLayout.Scale = 0;
                MobilePaymentsLayout.Opacity = 0;
                model.ShowMobilePaymentsProgress = false;
                MobilePaymentsLayout.IsVisible = true;
                LayoutFadeInScale(MobilePaymentsLayout);
                view.Animate();
                // The field is assigned only after the bar is inserted and animated, so it refers
                // to the bar that is now in the grid.
                _mobilePaymentsProgressBar = view;

                // The chevron is enabled only for Admin or Owner users on a Mobile service. It is
                // never reset here, so it relies on ClearMobilePaymentsData for that.
                if (new[] { UserType.Admin, UserType.Owner }.Any(o => o == XApp.UserProfile?.User) &&
                XApp.UserProfile?.ActiveService == SubscriberServiceType.Mobile)
                {
                    // One chained assignment sets both the view model's execute flag and the
                    // chevron's visibility; a null UserProfile fails both checks, so neither is
                    // set.
                    model.CanMobilePaymentsExecute = MobilePaymentsChevron.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// Rebuilds the quick usage card under _quickUsageLock. The billing bar comes first, then
        /// one bar for each key in OverviewUsagesKeys. Each bar pairs a main usage entry with its
        /// secondary entry, the limit one or the usage one, found by key. A null QuickUsageModel
        /// shows the no-billing-period message instead, but the card is still made visible.
        /// </summary>
        private void RenderQuickUsageData()
        {
            lock(_quickUsageLock)
            {
                _loggerService.Trace("PageAction", "[Page:Landing] RenderQuickUsageData");
                var model = (LandingViewModel) viewModelBase;
                
                if (model == null)
                {
                    return;
                }

                ClearQuickUsageData();
                if (model.QuickUsageModel == null)
                {
                    BillingPeriodLabel.Text = LandingResources.Message_NoBillingPeriodData;
                    QuickUsageLayout.IsVisible = true;
                    model.ShowUsageProgress = false;
                    return;
                }
                BillingPeriodLabel.Text = LandingResources.BillingPeriod;
                RenderBillingBar(model);
                // ToList makes a working copy, so removing a matched secondary entry below does
                // not change the model's QuickUsages, while it still stops that entry from being
                // paired again for a later key.
                var remainingQuickUsages = model.QuickUsageModel.QuickUsages.ToList();

                var overviewUsageKeys = model.QuickUsageModel.OverviewUsagesKeys;

                if (overviewUsageKeys != null)
                {
                    foreach (var key in overviewUsageKeys)
                    {
                        // Keys that GetPropertyDataByName does not resolve return null and are
                        // skipped.
                        var property = UsagePropertyData.GetPropertyDataByName(key);

                        if (property != null)
                        {
                            // For a Limit-type property, the main entry is the one under LimitKey
                            // and the secondary is the one under UsageKey; for every other type
                            // the roles are reversed.
                            var mainQuickUsageProperty = property.UsagePropertyType == UsagePropertyType.Limit
                                ? remainingQuickUsages.Find(x => x.Key == property.LimitKey)
                                : remainingQuickUsages.Find(x => x.Key == property.UsageKey);

                            if (mainQuickUsageProperty != null)
                            {
                                // The main entry's unit picks the bar format: GB, MB, G and M give
                                // Units, KB gives Data, and Minutes gives Calls. Any other unit
                                // hits continue, which in C# moves the foreach to the next key, so
                                // no bar is drawn for that key.
                                switch (mainQuickUsageProperty.Unit)
                                {
                                    case Bravinor.A1.SelfCare.Model.Usage.Unit.GB:
                                    case Bravinor.A1.SelfCare.Model.Usage.Unit.MB:
                                    case Bravinor.A1.SelfCare.Model.Usage.Unit.G:
                                    case Bravinor.A1.SelfCare.Model.Usage.Unit.M:
                                        property.Unit = UsageTypeEnum.Units;
                                        break;
                                    case Bravinor.A1.SelfCare.Model.Usage.Unit.KB:
                                        property.Unit = UsageTypeEnum.Data;
                                        break;
                                    case Bravinor.A1.SelfCare.Model.Usage.Unit.Minutes:
                                        property.Unit = UsageTypeEnum.Calls;
                                        break;
                                    default:
                                        continue;
                                }
                                var secondaryQuickUsageProperty =
                                    property.UsagePropertyType == UsagePropertyType.Limit
                                        ? remainingQuickUsages.Find(x => x.Key == property.UsageKey)
                                        : remainingQuickUsages.Find(x => x.Key == property.LimitKey);

                                if (secondaryQuickUsageProperty != null)
                                {
                                    remainingQuickUsages.Remove(secondaryQuickUsageProperty);
                                    // LimitKey is passed only as the bar name, which PrepareBar
                                    // uses in its trace and error log lines.
                                    var maxValueKey = property.LimitKey;
                                    // Across both branches and PrepareBar's parameter order, the
                                    // LimitKey entry's value always arrives as PrepareBar's
                                    // maxValue and the UsageKey entry's value as its usedValue.
                                    // For example, a limit of 10 and a usage of 3.5 give max 10
                                    // and remaining 3.5.
                                    var usedValue = property.UsagePropertyType == UsagePropertyType.Limit
                                            ? mainQuickUsageProperty.Value
                                            : secondaryQuickUsageProperty.Value;
                                    var maxValue = property.UsagePropertyType == UsagePropertyType.Limit
                                            ? secondaryQuickUsageProperty.Value
                                            : mainQuickUsageProperty.Value;
                                    PrepareBar(maxValueKey, model, property.Unit, maxValue, usedValue,
                                        mainQuickUsageProperty.CharacteristicDescription, mainQuickUsageProperty.CharacteristicDisclaimer);
                                }
                                else if (property.UsagePropertyType == UsagePropertyType.Limit)
                                {
                                    // When there is no secondary entry, only a Limit-type property
                                    // still gets a bar: the LimitKey entry's value is passed as
                                    // usedValue and the max is left null. A non-Limit main entry
                                    // with no limit gets no bar.
                                    PrepareBar(property.UsageKey, model, property.Unit, mainQuickUsageProperty.Value,
                                        null, mainQuickUsageProperty.CharacteristicDescription, mainQuickUsageProperty.CharacteristicDisclaimer);
                                }
                            }
                        }
                    }
                }

                // The chevron is enabled for a Mobile service when the roles include any of the
                // three role names, and for any non-Mobile service that has a profile; in every
                // other case it is left unchanged.
                if (XApp.UserProfile != null && XApp.UserProfile.ActiveService == SubscriberServiceType.Mobile &&
                    new [] { "User_Admin", "User_Owner", "User_GroupOwner"}.Intersect(
                        XApp.UserProfile.Roles).Any())
                {
                    model.CanUsageExecute = UsageChevron.IsVisible = true;
                }
                else if(XApp.UserProfile != null && XApp.UserProfile.ActiveService != SubscriberServiceType.Mobile)
                {
                    model.CanUsageExecute = UsageChevron.IsVisible = true;
                }

                // This runs after all the PrepareBar calls of this pass, so it sees every bar they
                // handed to AddProgressBar.
                RenderProgressBars(model);
            }
        }

        /// <summary>
        /// Fills the billing period row: the start and end dates use the _slSi culture in "d. MMM"
        /// form, and the bar's progress is the days-passed percentage divided by 100, or 0 when
        /// that is null. An inactive model returns before OnBarDataPrepared is called.
        /// </summary>
        private void RenderBillingBar(LandingViewModel model)
        {
            _loggerService.Trace("PageAction", "[Page:Landing] RenderBillingBar");

            if (!model.IsActive)
            {
                return;
            }

            try
            {
                var startDate = model.QuickUsageModel.BillingCycleStartDate;
                var endDate = model.QuickUsageModel.BillingCycleEndDate;
                var passedDaysPercentage = model.QuickUsageModel.DaysPassedInBillingCyleInProcents == null
                    ? 0
                    : model.QuickUsageModel.DaysPassedInBillingCyleInProcents / 100;
                var totalAmount = model.QuickUsageModel.TotalAmount;

                if (totalAmount != null)
                {
                    // The currency symbol here is fixed to "€", unlike the mobile payments card,
                    // which uses the currency from the model.
                    QuickUsageAmount.Text = HelperFunctions.GetCurrency(totalAmount, "€");
                    QuickUsageAmountLayout.IsVisible = true;
                }

                // Both dates are needed. If either is missing, the label switches to the
                // no-billing-period message and progress is not set, yet the layout is still shown
                // and the bar is still reported as prepared.
                if (startDate != null && endDate != null)
                {
                    QuickUsageStartDate.Text = startDate.Value.ToString("d. MMM", _slSi);
                    QuickUsageEndDate.Text = endDate.Value.ToString("d. MMM", _slSi);
                    QuickUsageBar.SetProgressInternal((double)passedDaysPercentage);

                }
                else
                {
                    BillingPeriodLabel.Text = LandingResources.Message_NoBillingPeriodData;
                }

                QuickUsageLayout.IsVisible = true;
                OnBarDataPrepared(model, QuickUsageBar, null);
            }
            catch (Exception e)
            {
                _loggerService.Error(e, "RenderBillingBar");
                // A failure is reported with a null bar, so OnBarDataPrepared is called on both
                // the success and the error path.
                OnBarDataPrepared(model, null, null);
            }
        }

        /// <summary>
        /// Turns raw values into decimal numbers and texts for one bar, based on usageType. Data
        /// values are truncated and passed through GetConvertedDataText, Calls get a " MIN" suffix,
        /// and Units use plain ToString. For example, Calls with usedValue 120 and maxValue 300
        /// give "120 MIN" and "300 MIN". An unhandled usageType leaves both numbers at 0 and both
        /// texts null.
        /// </summary>
        private void PrepareBar(string barName, LandingViewModel model, UsageTypeEnum usageType, double? usedValue, double? maxValue, string labelText, string disclaimer)
        {
            _loggerService.Trace("PageAction", "[Page:Landing] PrepareBar:" + barName);

            if (!model.IsActive)
            {
                return;
            }

            try
            {
                decimal? remaining = 0;
                decimal? max = 0;
                string maxValueText = null;
                string remainingText = null;

                // Converting a double to decimal throws OverflowException for NaN, infinity or
                // values beyond decimal's range; the catch logs that with the bar name and reports
                // a null bar.
                switch (usageType)
                {
                    case UsageTypeEnum.Data:
                        max = (decimal?) HelperFunctions.TruncateDouble(maxValue);
                        maxValueText = GetConvertedDataText(max);
                        remaining = (decimal?) HelperFunctions.TruncateDouble(usedValue);
                        remainingText = GetConvertedDataText(remaining);
                        break;
                    case UsageTypeEnum.Calls:
                        max = (decimal?) maxValue;
                        remaining = (decimal?) usedValue;
                        maxValueText = max != null ? max + " MIN" : null;
                        remainingText = remaining != null ? remaining + " MIN" : null;
                        break;
                    case UsageTypeEnum.Units:
                        max = (decimal?) maxValue;
                        remaining = (decimal?) usedValue;
                        maxValueText = max != null ? max.ToString() : null;
                        remainingText = remaining != null ? remaining.ToString() : null;
                        break;
                }

                AddProgressBar(model, remaining, remainingText, max, maxValueText, labelText, disclaimer);
            }
            catch (Exception e)
            {
                _loggerService.Error(e, "PrepareBar[" + barName + "]");
                OnBarDataPrepared(model, null, null);
            }
        }

        /// <summary>
        /// Fills the prepaid account card. It returns silently when the model is null or inactive.
        /// A missing PrepaidQuickUsage or user profile shows the no-data message, hides the
        /// balance, turns the progress flag off and still shows the frame.
        /// </summary>
        private void RenderPrepaidAccountData()
        {
            _loggerService.Trace("PageAction", "[Page:Landing] RenderPrepaidAccountData");
            var model = (LandingViewModel) viewModelBase;
            if (model == null)
            {
                return;
            }

            if (!model.IsActive)
            {
                return;
            }

            try
            {
                if (model.PrepaidQuickUsage == null)
                {
                    PrepaidDataError.Text = LandingResources.Message_NoData;
                    PrepaidDataError.IsVisible = true;
                    PrepaidBalanceLayout.IsVisible = false;
                    model.ShowPrepaidAccountDataProgress = false;
                    MyPrepaidAccountFrame.IsVisible = true;
                    return;
                }

                if (XApp.UserProfile == null)
                {
                    PrepaidDataError.Text = LandingResources.Message_NoData;
                    PrepaidDataError.IsVisible = true;
                    PrepaidBalanceLayout.IsVisible = false;
                    model.ShowPrepaidAccountDataProgress = false;
                    MyPrepaidAccountFrame.IsVisible = true;
                    return;
                }

                PrepaidPackageLayout.IsVisible = true;
                PrepaidPackageName.Text = model.PrepaidQuickUsage.PackageName;
                // The MSISDN comes from the active subscriber service on the profile that was
                // checked for null just above.
                PrepaidAccountMsisdn.Text = HelperFunctions.FormatMsisdn(XApp.UserProfile.ActiveSubscriberService);
                PrepaidAccountBalance.Text =
                    HelperFunctions.GetCurrency(model.PrepaidQuickUsage.AccountBalance, "€");

                // A missing deactivation or expiry date hides only its own row; present dates are
                // written as dd.MM.yyyy with the invariant culture, so the format does not depend
                // on the device locale.
                if (!model.PrepaidQuickUsage.DeactivateDate.HasValue)
                {
                    PrepaidActiveUsageLayout.IsVisible = false;
                }
                else
                {
                    PrepaidActiveUsageDate.Text = model.PrepaidQuickUsage.DeactivateDate.Value.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
                }

                if (!model.PrepaidQuickUsage.ExpiryDate.HasValue)
                {
                    PrepaidAccountExpiryLayout.IsVisible = false;
                }
                else
                {
                    PrepaidAccountExpirationDate.Text = model.PrepaidQuickUsage.ExpiryDate.Value.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
                }

                PrepaidAccountDataLayout.IsVisible = true;
                MyPrepaidAccountFrame.IsVisible = true;

                model.ShowPrepaidAccountDataProgress = false;
            }
            catch (Exception e)
            {
                // The catch only logs, so ShowPrepaidAccountDataProgress and the frame's
                // visibility keep whatever values they had when the exception was thrown.
                _loggerService.Error(e, "RenderPrepaidAccountData");
            }
        }

        /// <summary>
        /// Always replaces the survey placeholder's content. Without a VocSurvey it gets an empty
        /// StackLayout rather than null, which is how the profile boxes are cleared.
        /// </summary>
        private void RenderTnpsInfoBoxes()
        {
            var infoBoxes = new StackLayout()
            {
                Spacing = 0,
                Orientation = StackOrientation.Vertical
            };

            if (XApp.VocSurvey != null)
            {
                Label personIcon = new Label
                {
                    Style = (Style) Prism.PrismApplicationBase.Current.Resources["Icon_Person"],
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    Margin = new Thickness(0, 0, 30, 0)
                };

                // The open and close actions are passed to UiHelpers.CreateInfoBox as command
                // names in strings, so renaming a command in the view model needs the matching
                // change here.
                infoBoxes.Children.Add(UiHelpers.CreateInfoBox(LandingResources.TnpsHeader,
                    LandingResources.TnpsDialog, true,
                    LandingResources.ParticipationWishButton, "OpenTnpsSurveyCommand", new Thickness(0, 0, 0, 15),
                    true, "CloseTnpsDialogCommand", personIcon, false));
            }

            TnpsNotificationPlaceholder.Content = infoBoxes;
        }

        /// <summary>
        /// With ShowEbillInfoBox set, the placeholder holds a single e-bill box; otherwise its
        /// content is set to null, which removes a box left by an earlier call.
        /// </summary>
        private void RenderEbillInfobox()
        {
            _loggerService.Trace("PageAction", "[Page:Landing] RenderEbillInfobox - email verification");
            var model = (LandingViewModel) viewModelBase;
            if (model == null)
            {
                return;
            }
            var infoBoxes = new StackLayout()
            {
                Spacing = 0,
                Orientation = StackOrientation.Vertical
            };

            if (model.ShowEbillInfoBox)
            {
                Label euroIcon = new Label
                {
                    Style = (Style)Prism.PrismApplicationBase.Current.Resources["Icon_Coins"],
                    FontSize = 40,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    Margin = new Thickness(0, 0, 30, 0)
                };

                infoBoxes.Children.Add(UiHelpers.CreateInfoBox(NORVARIO.SelfCare.App.Localization.Packages.PackagesPageResources.EnableEbillHeaderInfoText, NORVARIO.SelfCare.App.Localization.Packages.PackagesPageResources.EnableEbillInfoText,
                    true, NORVARIO.SelfCare.App.Localization.Packages.PackagesPageResources.EnableEbill, "GoToEbillSettingsCommand", new Thickness(0,5,0,0), true, "CloseEbillInfoboxCommand", euroIcon, false));
                 EbillNotificationPlaceholder.Content = infoBoxes;
                return;
            }
            EbillNotificationPlaceholder.Content = null;
            return;
        }

        /// <summary>
        /// Collects up to two profile prompts: an unverified email and a missing place of birth.
        /// Each prompt needs its own Show flag and a non-null ProfileData.
        /// </summary>
        private void RenderProfileInfoBoxes()
        {
            _loggerService.Trace("PageAction", "[Page:Landing] RenderProfileInfoBoxes - email verification");

            var infoBoxes = new StackLayout()
            {
                Spacing = 0,
                Orientation = StackOrientation.Vertical
            };

            var model = (LandingViewModel) viewModelBase;
            if (model == null)
            {
                return;
            }

            if (model.ShowEmailVerificationInfoBox && model.ProfileData != null)
            {
                if (!model.ProfileData.EmailAddressVerified)
                {
                    infoBoxes.Children.Add(UiHelpers.CreateInfoBox(LandingResources.EmailNotVerified,
                        true, CommonResources.MoreInfo, "GoToEmailVerification",
                        true, "CloseEmailVerificationInfoBox"));
                }
            }

            _loggerService.Trace("PageAction", "[Page:Landing] RenderProfileInfoBoxes - place of birth");

            if (model.ShowPlaceOfBirthInfoBox && model.ProfileData != null)
            {
                // Because IsNullOrEmpty is used, a place of birth made only of whitespace counts
                // as filled in, and no prompt is added.
                if (string.IsNullOrEmpty(model.ProfileData.PlaceOfBirth))
                {
                    infoBoxes.Children.Add(UiHelpers.CreateInfoBox(LandingResources.MissingPlaceOfBirth,
                        true, LandingResources.EnterPlaceOfBirth, "GoToEditProfile",
                        true, "ClosePlaceOfBirthInfoBox"));
                }
            }
            // Null is used when neither prompt applies, so an empty layout does not take up space.
            NotificationPlaceholder.Content = infoBoxes.Children.Count > 0 ? infoBoxes : null;
        }

        /// <summary>
        /// Builds the combine-and-save promotion as a single label of spans. It shows the label
        /// text, a space, the members' SearchOtherGroupMembers values joined with ", " in bold,
        /// then one new line per promotion characteristic as "name: value" with the value in bold.
        /// For example, members with "A" and "B" show "A, B".
        /// </summary>
        private void RenderCombineAndSavePromotion()
        {
            var model = (LandingViewModel)viewModelBase;

            if (model == null)
            {
                return;
            }
            
            _loggerService.Trace("PageAction", "[Page:Landing] Rendering Combine and save promotion info");
            
           
            StackLayout combineAndSaveSection = new StackLayout() { Margin = new Thickness(0, 10, 0,0), Spacing=6, Orientation = StackOrientation.Vertical };


            //IF CAS promotion exists
            if (model.CombineAndSave?.CombineAndSaveMember != null)
            {
                var characteristicsString = new FormattedString();
                var firstGroupMember = model.CombineAndSave.CombineAndSaveMember.FirstOrDefault();              
                var serviceMsisdnList = string.Join(", ", model.CombineAndSave.CombineAndSaveMember.Select(x => x.SearchOtherGroupMembers));
                
                characteristicsString.Spans.Add(new Span { Text = LandingResources.CombineAndSaveLabel });
                characteristicsString.Spans.Add(new Span { Text = " "});
                characteristicsString.Spans.Add(new Span { Text = serviceMsisdnList, FontAttributes = FontAttributes.Bold });

                foreach(var member in model.CombineAndSave.CombineAndSaveMember)
                {
                    if (member.CombineAndSavePromotionInfo != null)
                    {
                        foreach(var characteristicGroupInfo in member.CombineAndSavePromotionInfo)
                        {
                            characteristicsString.Spans.Add(new Span { Text = "\n" });
                            characteristicsString.Spans.Add(new Span { Text = characteristicGroupInfo.characteristicName });
                            characteristicsString.Spans.Add(new Span { Text = ": " });
                            characteristicsString.Spans.Add(new Span { Text = characteristicGroupInfo.characteristicValue, FontAttributes = FontAttributes.Bold });
                        }
                    }
                }

                combineAndSaveSection.Children.Add(new Label { Style = (Style) Prism.PrismApplicationBase.Current.Resources["LabelNormal"], FormattedText = characteristicsString, FontSize = 14});
            }


            // The section has a child exactly when the member list is non-null, so even an empty
            // list shows the label with empty bold text. When there is no promotion, neither
            // placeholder is changed.
            if (combineAndSaveSection.Children.Count > 0) 
            {
                // A Mobile service uses the first members section and placeholder; any other
                // service uses the second pair.
                if (XApp.UserProfile.ActiveService == SubscriberServiceType.Mobile)
                {
                CombineAndSaveMembers.IsVisible = true;
                CombineAndSavePlaceholder.Content = combineAndSaveSection;
                }
                else
                {
                CombineAndSaveMembers2.IsVisible = true;
                CombineAndSavePlaceholder2.Content = combineAndSaveSection;

                }
            }

        }


    }
}
