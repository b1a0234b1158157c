/*
 * Builds the current-usage page's rows in code from the view model's quick-usage data. When the
 * page appears it subscribes to a data-available event and a profile-change event on the UI
 * thread, and it unsubscribes when the page disappears. On the data event, RenderUi sorts the
 * usages into calls, messages, data and units by their unit. It keeps only the keys listed in
 * DetailUsagesKeys, in that list's order, and passes each group to BuildSection. BuildSection
 * trims the named StackLayout down to its header, appends one row per usage and sets the matching
 * frame-visibility flag on the view model. A profile change or a back press sends the view model
 * to its landing page.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using NORVARIO.SelfCare.App.ViewModels.Usage;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Model = Bravinor.A1.SelfCare.Model;

namespace NORVARIO.SelfCare.App.Views.Usage
{
    public partial class UsageCurrent : CyvotorContentPage
    {
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Set after the first RenderUi run and never cleared here, so rows are built at most once
        /// per page instance.
        /// </summary>
        private bool _uiComplete;

        public UsageCurrent(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            _eventAggregator = eventAggregator;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Subscribing before the view model's OnAppearing means an event published during that
            // call still reaches RenderUi.
            _eventAggregator.GetEvent<UsageCurrentDataAvailableEvent>().Subscribe(RenderUi, ThreadOption.UIThread);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, ThreadOption.UIThread);
            viewModelBase.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Unsubscribing here pairs with OnAppearing, so repeated appearances do not stack up
            // duplicate handlers.
            _eventAggregator.GetEvent<UsageCurrentDataAvailableEvent>().Unsubscribe(RenderUi);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);
            viewModelBase.OnDisappearing();
        }

        /// <summary>
        /// This does not rebuild the rows, which RenderUi would skip anyway once _uiComplete is
        /// set. Instead, a profile change sends the view model back to its landing page.
        /// </summary>
        private async void RefreshPageOnProfileChange()
        {
            await viewModelBase.ReturnToLanding();
            return;
        }

        private void RenderUi()
        {
            if (_uiComplete)
            {
                return;
            }

            var model = ((UsageCurrentViewModel)viewModelBase);
            if (model.QuickUsageModel?.QuickUsages != null && model.QuickUsageModel.QuickUsages.Any())
            {
                // The key filter drops usages not listed in DetailUsagesKeys, and the ordering
                // follows that list. For example, with keys ["b","a"] and usages a then b, the
                // rows come out b, a.
                var calls = model.QuickUsageModel.QuickUsages.Where(o => ConvertUnit(o.Unit) == UsageTypeEnum.Calls && model.QuickUsageModel.DetailUsagesKeys.Contains(o.Key)).OrderBy(d => model.QuickUsageModel.DetailUsagesKeys.IndexOf(d.Key)).ToList();
                BuildSection("Calls", calls);

                var messages = model.QuickUsageModel.QuickUsages.Where(o => ConvertUnit(o.Unit) == UsageTypeEnum.Messages && model.QuickUsageModel.DetailUsagesKeys.Contains(o.Key)).OrderBy(d => model.QuickUsageModel.DetailUsagesKeys.IndexOf(d.Key)).ToList();
                BuildSection("Messages", messages);

                var data = model.QuickUsageModel.QuickUsages.Where(o => ConvertUnit(o.Unit) == UsageTypeEnum.Data && model.QuickUsageModel.DetailUsagesKeys.Contains(o.Key)).OrderBy(d => model.QuickUsageModel.DetailUsagesKeys.IndexOf(d.Key)).ToList();
                BuildSection("Data", data);

                var units = model.QuickUsageModel.QuickUsages.Where(o => ConvertUnit(o.Unit) == UsageTypeEnum.Units && model.QuickUsageModel.DetailUsagesKeys.Contains(o.Key)).OrderBy(d => model.QuickUsageModel.DetailUsagesKeys.IndexOf(d.Key)).ToList();
                BuildSection("Units", units);
            }

            // The flag is set even when QuickUsages is null or empty, so a later event that
            // carries data is also ignored.
            _uiComplete = true;
        }

        /// <summary>
        /// Units not listed below get an empty suffix, so the value label shows the number followed
        /// by a trailing space.
        /// </summary>
        private string Unit2Text(Model.Usage.Unit u)
        {
            switch (u)
            {
                case Model.Usage.Unit.MB:
                    return "MB";

                case Model.Usage.Unit.Min:
                    return "min";

                case Model.Usage.Unit.SMS:
                    return "SMS";

                case Model.Usage.Unit.MMS:
                    return "MMS";

                case Model.Usage.Unit.SMS_MMS:
                    return "SMS/MMS";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Groups units into page sections: SMS, MMS and SMS_MMS go to Messages, MB to Data, and
        /// Min to Calls. Every other unit falls through to Units.
        /// </summary>
        private UsageTypeEnum ConvertUnit(Model.Usage.Unit u)
        {
            switch (u)
            {
                case Model.Usage.Unit.SMS:
                case Model.Usage.Unit.MMS:
                case Model.Usage.Unit.SMS_MMS:
                    return UsageTypeEnum.Messages;

                case Model.Usage.Unit.MB:
                    return UsageTypeEnum.Data;

                case Model.Usage.Unit.Min:
                    return UsageTypeEnum.Calls;

                default:
                    return UsageTypeEnum.Units;
            }
        }

        private void BuildSection(string sectionName, List<Model.Usage.QuickUsageCharacteristic> groupData)
        {
            // An empty list returns before purging, so the section keeps its earlier rows and
            // visibility. A null list gets past this check, clears the rows and shows the frame
            // with no rows; RenderUi always passes a non-null list from ToList.
            if (groupData != null &&  !groupData.Any())
            {
                return;
            }

            var model = (UsageCurrentViewModel)viewModelBase;
            // A section name that matches no case does nothing.
            switch (sectionName)
            {
                case "Calls":
                    PurgeStaleElements(Calls);
                    // Each item is looked up again by key, ignoring case, and the first match is
                    // inserted. If keys "Roam" and "roam" both appear, the "Roam" row is added
                    // twice.
                    groupData?.ForEach(o => InsertSectionElement(Calls.Children, groupData.FirstOrDefault(u => o.Key.Equals(u.Key, StringComparison.OrdinalIgnoreCase))));
                    model.IsCallsFrameVisible = true;
                    break;

                case "Messages":
                    PurgeStaleElements(Messages);
                    groupData?.ForEach(o => InsertSectionElement(Messages.Children, groupData.FirstOrDefault(u => o.Key.Equals(u.Key, StringComparison.OrdinalIgnoreCase))));
                    model.IsMessagesFrameVisible = true;
                    break;

                case "Data":
                    PurgeStaleElements(Data);
                    groupData?.ForEach(o => InsertSectionElement(Data.Children, groupData.FirstOrDefault(u => o.Key.Equals(u.Key, StringComparison.OrdinalIgnoreCase))));
                    model.IsDataFrameVisible = true;
                    break;

                case "Units":
                    PurgeStaleElements(Units);
                    groupData?.ForEach(o => InsertSectionElement(Units.Children, groupData.FirstOrDefault(u => o.Key.Equals(u.Key, StringComparison.OrdinalIgnoreCase))));
                    model.IsUnitsFrameVisible = true;
                    break;
            }
        }

        private void InsertSectionElement(IList<View> children, Model.Usage.QuickUsageCharacteristic quickUsageCharacteristic)
        {
            // A null characteristic is skipped, so no separator or row is added for it.
            if (quickUsageCharacteristic == null)
            {
                return;
            }

            // Each row is a vertical stack: a separator line, then a horizontal line holding the
            // wrapping description on the left and the value on the right.
            children.Add(new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children =
                {
                    new BoxView
                    {
                        HorizontalOptions = LayoutOptions.Fill,
                        Style = (Style)Application.Current.Resources["Separator"]
                    },
                    new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Children =
                        {
                            new Label
                            {
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                Style = (Style)Application.Current.Resources["LabelNormal"],
                                FontSize = 14,
                                Text = quickUsageCharacteristic.CharacteristicDescription,
                                LineBreakMode = LineBreakMode.WordWrap
                            },
                            new Label
                            {
                                MinimumWidthRequest = 106,
                                WidthRequest = 106,
                                HorizontalTextAlignment = TextAlignment.End,
                                HorizontalOptions = LayoutOptions.End,
                                VerticalOptions = LayoutOptions.StartAndExpand,
                                Style = (Style)Application.Current.Resources["LabelNormal"],
                                FontSize = 14,
                                Text = $"{quickUsageCharacteristic.Value} {Unit2Text(quickUsageCharacteristic.Unit)}",
                                LineBreakMode = LineBreakMode.NoWrap
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Keeps only the first child, which is taken as the section header, and drops earlier
        /// rows. With no child or exactly one child nothing changes.
        /// </summary>
        private void PurgeStaleElements(StackLayout layout)
        {
            if (layout.Children.Count > 1)
            {
                // The header view is captured before Clear so the same instance can be added back
                // as the only child.
                var header = layout.Children.Take(1).First();
                layout.Children.Clear();
                layout.Children.Add(header);
            }
        }

        public override bool CyvotorBackPressed()
        {
            // ReturnToLanding is not awaited, so this method returns false before navigation
            // finishes.
            viewModelBase.ReturnToLanding();
            return false;
        }
    }
}
