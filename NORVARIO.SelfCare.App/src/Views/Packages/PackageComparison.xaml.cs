/*
 * Builds a side-by-side table comparing the user's current package with another package, for
 * prepaid, postpaid or line-username plans, once the view model signals that the comparison data
 * has arrived. OnNavigatedTo subscribes to that signal and to profile changes, and the signal runs
 * RenderPackageDetailsData, which picks one of three renderers by PackagePlan. Each renderer finds
 * the group configuration for both packages and merges their property-name lists. It then turns
 * those names into PropertyData sorted by priority and emits rows into a three-column Grid through
 * shared helpers, advancing a row counter that must match the row definitions those helpers add.
 * The finished grid replaces MainLayout's content on the main thread, and OnDisappearing drops
 * both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.Packages;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.Extensions;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.Packages;
using NORVARIO.SelfCare.App.Models;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using NORVARIO.SelfCare.App.ViewModels.Packages;
using Bravinor.A1.SelfCare.Model.App;
using Bravinor.A1.SelfCare.Model.Common;
using Bravinor.A1.SelfCare.Model.Packages;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Packages
{
    public partial class PackageComparison : CyvotorBaseContentPage, INavigatedAware
    {
        /// <summary>
        /// GetDataLayout compares a Text cell value with this exact string and, on a match, draws
        /// an icon instead of the text.
        /// </summary>
        private const string Infinity = "∞";
        private readonly IEventAggregator _eventAggregator;
        private readonly ILoggerService _loggerService;
        private readonly IPageDialogService _dialogService;
        /// <summary>
        /// Read once in the constructor and used for the rest of the page's life. It picks the
        /// alternative info texts and stops the EU disclaimer from being added automatically.
        /// </summary>
        private readonly bool _euRegulationActive;

        /// <summary>
        /// Services come from dependency injection. The event aggregator is kept because
        /// subscriptions are made in OnNavigatedTo and removed in OnDisappearing, not here.
        /// </summary>
        public PackageComparison(
            IPageDialogService dialogService,
            ILoggerService loggerService,
            IEventAggregator eventAggregator)
        {
            InitializeComponent();

            _dialogService = dialogService;
            _loggerService = loggerService;
            _eventAggregator = eventAggregator;
            // A missing application config counts as "not active", so the flag is false rather
            // than throwing.
            _euRegulationActive = XApp.ApplicationConfig != null && XApp.ApplicationConfig.EuRr42Active;
        }

        /// <summary>
        ///     Renders the package comparison data for prepaid or for either postpaid package type.
        /// </summary>
        private void RenderPackageDetailsData()
        {
            // Assumes the inherited view model is a PackageComparisonViewModel; any other type
            // makes this cast throw.
            var model = (PackageComparisonViewModel) viewModelBase;

            if (model.PackagePlan == PackagePlan.Prepaid)
            {
                RenderPrepaidData();
            }
            else if (model.PackagePlan == PackagePlan.Postpaid)
            {
                RenderPostpaidData();
            }
            else if (model.PackagePlan == PackagePlan.PostpaidLineUsername)
            {
                RenderFixedData();
            }
            else
            {
                // For any other plan nothing is drawn, but the progress indicator is still cleared
                // so the page does not spin forever.
                model.ShowProgress = false;
            }
        }

        /// <summary>
        ///     Renders the package comparison data for prepaid packages.
        /// </summary>
        private void RenderPrepaidData()
        {
            _loggerService.Trace("PageAction", "[Page:PackageComparison] RenderPrepaidData");
            var model = (PackageComparisonViewModel) viewModelBase;

            var packageComparisonData = model.PrepaidPackageComparison;

            // Only the comparison object itself is null-checked here, unlike the two postpaid
            // renderers, which also check both packages and the configurations.
            if (packageComparisonData == null)
            {
                model.ShowProgress = false;
                return;
            }

            // Group ids are matched case-insensitively with current-culture rules. Only the first
            // matching configuration is used later.
            var packageConfiguration = packageComparisonData.Configurations
                .Where(data => string.Equals(data.PackageGroupId, packageComparisonData.MyPackageData.GroupId, StringComparison.CurrentCultureIgnoreCase)).ToList();

            // When the package's own group has no configuration, the package is moved into the
            // catch-all group and the lookup is repeated. This writes into the package data held
            // by the view model, so a later re-render starts from the catch-all group.
            if (!packageConfiguration.Any())
            {
                packageComparisonData.MyPackageData.GroupName = HelperFunctions.OtherPackagesGroup;
                packageComparisonData.MyPackageData.GroupId = HelperFunctions.OtherPackagesGroup;

                packageConfiguration = packageComparisonData.Configurations
                    .Where(data => string.Equals(data.PackageGroupId, packageComparisonData.MyPackageData.GroupId, StringComparison.CurrentCultureIgnoreCase)).ToList();
            }

            // Still nothing after the catch-all retry: log it, show an error and navigate back.
            // ShowErrorDialogAndReturn is not awaited, so the method returns at once and the grid
            // is never built.
            if (!packageConfiguration.Any())
            {
                _loggerService.Trace("MissingPlanConfiguration", "No configuration data for plan " + packageComparisonData.MyPackageData.GroupId);
                ShowErrorDialogAndReturn(model);

                return;
            }

            // ToList makes a private copy, so the names added below never reach the shared
            // configuration object.
            var myPackageGroupProperties = packageConfiguration.First().Properties.ToList();

            // The reference description row is forced into every prepaid comparison, whatever the
            // group configuration lists.
            if (!myPackageGroupProperties.Contains("ShowReferenceDesc"))
            {
                myPackageGroupProperties.Add("ShowReferenceDesc");
            }

            var comparingPackageGroupConfiguration = packageComparisonData.Configurations
                .Where(data => string.Equals(data.PackageGroupId, packageComparisonData.ComparingPackageData.GroupId, StringComparison.CurrentCultureIgnoreCase)).ToList();

            if (!comparingPackageGroupConfiguration.Any())
            {
                packageComparisonData.ComparingPackageData.GroupName = HelperFunctions.OtherPackagesGroup;
                packageComparisonData.ComparingPackageData.GroupId = HelperFunctions.OtherPackagesGroup;

                comparingPackageGroupConfiguration = packageComparisonData.Configurations
                    .Where(data => string.Equals(data.PackageGroupId, packageComparisonData.ComparingPackageData.GroupId, StringComparison.CurrentCultureIgnoreCase)).ToList();
            }

            if (!comparingPackageGroupConfiguration.Any())
            {
                _loggerService.Trace("MissingPlanConfiguration", "No configuration data for plan " + packageComparisonData.ComparingPackageData.GroupId);
                ShowErrorDialogAndReturn(model);

                return;
            }

            var comparingPackageProperties = comparingPackageGroupConfiguration.First().Properties.ToList();

            if (!comparingPackageProperties.Contains("ShowReferenceDesc"))
            {
                comparingPackageProperties.Add("ShowReferenceDesc");
            }

            // Union keeps the first list's order, then adds the comparing list's extra names. For
            // example, ["A","B"] and ["B","C"] become ["A","B","C"]. Matching is case-sensitive.
            var mergedPropertiesList = myPackageGroupProperties.Union(comparingPackageProperties).ToList().Distinct().ToList();

            var packageProperties = new List<PackageProperties>();
            foreach (var item in mergedPropertiesList)
            {
                // Names with no known PropertyData are silently dropped, so a configuration may
                // list keys this page cannot draw.
                var propertyData = PackageDetailsPropertyData.GetPropertyDataByName(item);

                if (propertyData != null)
                {
                    packageProperties.Add(new PackageProperties
                    {
                        Name = item,
                        Priority = propertyData.Priority,
                        PropertyData = propertyData
                    });
                }
            }

            // Row layout trace for prepaid: package names use rows 0 and 1 (already defined by
            // CreateDataGrid), the separator takes row 2, and the first property starts at row 3.
            var grid = CreateDataGrid();
            var row = 0;

            AddPackageNames(model, grid, row, row + 1);
            row += 2;

            AddSeparator(grid, row);
            row++;

            // List.Sort is not stable, so two properties with equal Priority may appear in either
            // order.
            packageProperties.Sort((p1, p2) => p1.Priority.CompareTo(p2.Priority));

            foreach (var packageProperty in packageProperties)
            {
                var propertyData = packageProperty.PropertyData;

                if (propertyData != null)
                {
                    var hasContent = false;

                    if (propertyData.CustomHandling)
                    {
                        // The prepaid custom handler returns whether it added rows. When it
                        // returns false nothing was added, and the row counter must not move.
                        hasContent = HandleCustomPropertyData(propertyData, grid, model.PrepaidPackageComparison, row);
                    }
                    else
                    {
                        // Prepaid reads values with no per-package display filter, so a property
                        // listed by only one group still shows the other package's value. Postpaid
                        // and line-username blank the side whose group does not list it.
                        AddPropertyData(
                            propertyData,
                            grid,
                            GetPropertyValue(propertyData.PropertyName, model.PrepaidPackageComparison.MyPackageData),
                            GetPropertyValue(propertyData.PropertyName, model.PrepaidPackageComparison.ComparingPackageData),
                            row);

                        hasContent = true;
                    }

                    // Every property that draws something uses two rows (value plus info) followed
                    // by one separator row. For example, rows 3 and 4 are followed by a separator
                    // at 5, and the next property starts at 6.
                    if (hasContent)
                    {
                        row += 2;
                        AddSeparator(grid, row);
                        row++;
                    }
                }
            }

            // An extra auto-height row holds the activate button. It is added even when the button
            // is not, which leaves an empty row.
            grid.RowDefinitions.Add(new RowDefinition
            {
                Height = GridLength.Auto
            });

            // The button's command binding resolves against the page's BindingContext, so
            // activation is handled by the view model and not by this page.
            if (model.CanActivate)
            {
                var activateButton = new CyvotorBobButton
                {
                    Text = PackageComparisonResources.Button_ActivatePackage,
                    HorizontalOptions = LayoutOptions.Fill,
                    Style = (Style) Application.Current.Resources["MainButton"],
                    Margin = new Thickness(30, 20)
                }.Bind(CyvotorBaseButton.CommandProperty, new Binding(nameof(PackageComparisonViewModel.ActivatePackageCommand)));

                grid.Children.Add(activateButton, 2, row);
            }

            // The grid is built fully before the swap. Clearing first makes a repeated render
            // replace the earlier table instead of stacking a second one below it.
            Device.BeginInvokeOnMainThread(
                () =>
                {
                    MainLayout.Children.Clear();
                    MainLayout.Children.Add(grid);

                    model.MainLayoutVisibility = true;
                    model.ShowProgress = false;
                });
        }

        /// <summary>
        ///     Renders the package comparison data for postpaid packages.
        /// </summary>
        private void RenderPostpaidData()
        {
            _loggerService.Trace("PageAction", "[Page:PackageComparison] RenderPostpaidData");
            var model = (PackageComparisonViewModel) viewModelBase;

            var packageComparisonData = model.PostpaidPackageComparison;

            // All three parts are required. Missing data just hides the progress indicator,
            // without showing an error dialog.
            if (packageComparisonData?.ComparingPackageData == null || packageComparisonData.Configurations == null || packageComparisonData.MyPackageData == null)
            {
                model.ShowProgress = false;
                return;
            }

            var packageConfiguration = packageComparisonData.Configurations
                .Where(data => string.Equals(data.PackageGroupId, packageComparisonData.MyPackageData.PackageGroupId, StringComparison.CurrentCultureIgnoreCase)).ToList();

            // As with prepaid, this falls back to the catch-all group and writes both the group
            // name and the id into the model's package data before retrying.
            if (!packageConfiguration.Any())
            {
                packageComparisonData.MyPackageData.Group = HelperFunctions.OtherPackagesGroup;
                packageComparisonData.MyPackageData.PackageGroupId = HelperFunctions.OtherPackagesGroup;
                packageConfiguration = packageComparisonData.Configurations
                    .Where(data => string.Equals(data.PackageGroupId, packageComparisonData.MyPackageData.PackageGroupId, StringComparison.CurrentCultureIgnoreCase)).ToList();
            }

            if (!packageConfiguration.Any())
            {
                _loggerService.Trace("MissingPlanConfiguration", "No configuration data for plan " + packageComparisonData.MyPackageData.PackageGroupId);
                ShowErrorDialogAndReturn(model);

                return;
            }

            var myPackageGroupProperties = packageConfiguration.First().Properties.ToList();

            // When a group lists both free-message and free-minute rows and the package has a
            // combined value, those two rows are replaced by one combined row. If the combined
            // value is empty, the two separate rows stay.
            if (myPackageGroupProperties.Contains("ShowTariffFreeMessages") && myPackageGroupProperties.Contains("ShowTariffFreeMinutes") &&
                !string.IsNullOrEmpty(model.PostpaidPackageComparison.MyPackageData.FreeMinutesSMSandMMS))
            {
                myPackageGroupProperties.Add("ShowFreeMinutesSMSandMMS");
                myPackageGroupProperties.Remove("ShowTariffFreeMessages");
                myPackageGroupProperties.Remove("ShowTariffFreeMinutes");
            }

            // ShowMoreInfo is ensured on both lists, and the postpaid custom handler answers it
            // with no rows drawn.
            if (!myPackageGroupProperties.Contains("ShowMoreInfo"))
            {
                myPackageGroupProperties.Add("ShowMoreInfo");
            }

            if (!myPackageGroupProperties.Contains("ShowReferenceDesc"))
            {
                myPackageGroupProperties.Add("ShowReferenceDesc");
            }

            var comparingPackageGroupConfiguration = packageComparisonData.Configurations
                .Where(data => string.Equals(data.PackageGroupId, packageComparisonData.ComparingPackageData.PackageGroupId, StringComparison.CurrentCultureIgnoreCase)).ToList();

            if (!comparingPackageGroupConfiguration.Any())
            {
                // For the comparing package only the id is moved to the catch-all group; its group
                // name stays as it was.
                packageComparisonData.ComparingPackageData.PackageGroupId = HelperFunctions.OtherPackagesGroup;
                comparingPackageGroupConfiguration = packageComparisonData.Configurations
                    .Where(data => string.Equals(data.PackageGroupId, packageComparisonData.ComparingPackageData.PackageGroupId, StringComparison.CurrentCultureIgnoreCase)).ToList();
            }

            if (!comparingPackageGroupConfiguration.Any())
            {
                _loggerService.Trace("MissingPlanConfiguration", "No configuration data for plan " + packageComparisonData.ComparingPackageData.PackageGroupId);
                ShowErrorDialogAndReturn(model);

                return;
            }

            var comparingPackageProperties = comparingPackageGroupConfiguration.First().Properties.ToList();

            if (comparingPackageProperties.Contains("ShowTariffFreeMessages") && comparingPackageProperties.Contains("ShowTariffFreeMinutes") &&
                !string.IsNullOrEmpty(model.PostpaidPackageComparison.ComparingPackageData.FreeMinutesSMSandMMS))
            {
                comparingPackageProperties.Add("ShowFreeMinutesSMSandMMS");
                comparingPackageProperties.Remove("ShowTariffFreeMessages");
                comparingPackageProperties.Remove("ShowTariffFreeMinutes");
            }

            if (!comparingPackageProperties.Contains("ShowMoreInfo"))
            {
                comparingPackageProperties.Add("ShowMoreInfo");
            }

            if (!comparingPackageProperties.Contains("ShowReferenceDesc"))
            {
                comparingPackageProperties.Add("ShowReferenceDesc");
            }

            // Here the data row and the EU allowance row become one merged row, but only when the
            // group lists the data row. The merged name is then drawn by the custom handler, which
            // writes both values into one cell.
            MergeProperties(
                myPackageGroupProperties,
                packageComparisonData.MyPackageData,
                new[] {"ShowTariffFreeData"},
                new[] {"ShowTariffFreeData", "ShowDataFreeAllowanceEU"},
                "ShowTariffFreeDataAndAllowanceEUMerged");

            MergeProperties(
                comparingPackageProperties,
                packageComparisonData.ComparingPackageData,
                new[] {"ShowTariffFreeData"},
                new[] {"ShowTariffFreeData", "ShowDataFreeAllowanceEU"},
                "ShowTariffFreeDataAndAllowanceEUMerged");

            // The per-package lists are still kept apart after this union, because each side's
            // value is filtered by its own list.
            var mergedPropertiesList = myPackageGroupProperties.Union(comparingPackageProperties).ToList().Distinct().ToList();

            // With the EU regulation flag off, any EU-related row on either side pulls in the
            // disclaimer row. It is added to both per-package lists as well as the merged one, so
            // neither side filters it out.
            if (!_euRegulationActive && !mergedPropertiesList.Contains("ShowEUDisclaimer"))
            {
                if (mergedPropertiesList.Contains("ShowFreeMinutesSMSandMMS") ||
                    mergedPropertiesList.Contains("ShowTariffFreeMessages") ||
                    mergedPropertiesList.Contains("ShowTariffFreeMinutes") ||
                    mergedPropertiesList.Contains("ShowDataFreeAllowanceEU") ||
                    mergedPropertiesList.Contains("ShowTariffFreeDataAndFreeAllowanceEU") ||
                    mergedPropertiesList.Contains("ShowFreeUnitsOutsideEU"))
                {
                    mergedPropertiesList.Add("ShowEUDisclaimer");
                    myPackageGroupProperties.Add("ShowEUDisclaimer");
                    comparingPackageProperties.Add("ShowEUDisclaimer");
                }
            }

            var packageProperties = new List<PackageProperties>();
            foreach (var item in mergedPropertiesList)
            {
                var propertyData = PackageDetailsPropertyData.GetPropertyDataByName(item);

                if (propertyData != null)
                {
                    packageProperties.Add(new PackageProperties
                    {
                        Name = item,
                        Priority = propertyData.Priority,
                        PropertyData = propertyData
                    });
                }
            }

            // Sorting happens after the disclaimer may have been appended, so where the disclaimer
            // lands is decided only by its Priority.
            packageProperties.Sort((p1, p2) => p1.Priority.CompareTo(p2.Priority));

            var grid = CreateDataGrid();
            var row = 0;

            AddPackageNames(model, grid, row, row + 1);
            row += 2;

            AddSeparator(grid, row);
            row++;

            // Postpaid has an extra fixed section: names in rows 0 and 1, separator at 2, fee
            // value at 3 with its title at 4, separator at 5, and properties starting at 6.
            AddMonthlyFee(model, grid, row, row + 1);
            row += 2;

            AddSeparator(grid, row);
            row++;

            foreach (var packageProperty in packageProperties)
            {
                var propertyData = packageProperty.PropertyData;

                if (propertyData != null)
                {
                    var hasContent = false;

                    if (propertyData.CustomHandling)
                    {
                        // Unlike prepaid, the postpaid handler also receives both per-package
                        // lists so it can blank a side whose group does not list the property.
                        hasContent = HandleCustomPropertyData(
                            propertyData,
                            grid,
                            model.PostpaidPackageComparison,
                            myPackageGroupProperties,
                            comparingPackageProperties,
                            row);
                    }
                    else
                    {
                        // A side whose group configuration lacks this property's name gets an
                        // empty PropertyModel instead of the package's value.
                        AddPropertyData(
                            propertyData,
                            grid,
                            GetPropertyValue(propertyData, model.PostpaidPackageComparison.MyPackageData, myPackageGroupProperties),
                            GetPropertyValue(propertyData, model.PostpaidPackageComparison.ComparingPackageData, comparingPackageProperties),
                            row);

                        hasContent = true;
                    }

                    if (hasContent)
                    {
                        row += 2;
                        AddSeparator(grid, row);
                        row++;
                    }
                }
            }

            grid.RowDefinitions.Add(new RowDefinition
            {
                Height = GridLength.Auto
            });

            if (model.CanActivate)
            {
                var activateButton = new CyvotorBobButton
                {
                    Text = PackageComparisonResources.Button_ActivatePackage,
                    HorizontalOptions = LayoutOptions.Fill,
                    Style = (Style) Application.Current.Resources["MainButton"],
                    Margin = new Thickness(30, 20)
                }.Bind(CyvotorBaseButton.CommandProperty, new Binding(nameof(PackageComparisonViewModel.ActivatePackageCommand)));

                grid.Children.Add(activateButton, 2, row);
            }

            Device.BeginInvokeOnMainThread(
                () =>
                {
                    MainLayout.Children.Clear();
                    MainLayout.Children.Add(grid);

                    model.MainLayoutVisibility = true;
                    model.ShowProgress = false;
                });
        }

        /// <summary>
        ///     Renders the package comparison data for fixed packages.
        /// </summary>
        private void RenderFixedData()
        {
            _loggerService.Trace("PageAction", "[Page:PackageComparison] RenderPostpaidData");
            var model = (PackageComparisonViewModel) viewModelBase;

            var packageComparisonData = model.FixedPackageComparison;

            // The same guard as postpaid: any missing part just clears progress with no error
            // dialog.
            if (packageComparisonData?.ComparingPackageData == null || packageComparisonData.Configurations == null || packageComparisonData.MyPackageData == null)
            {
                model.ShowProgress = false;
                return;
            }

            var packageConfiguration = packageComparisonData.Configurations
                .Where(data => string.Equals(data.PackageGroupId, packageComparisonData.MyPackageData.PackageGroupId, StringComparison.CurrentCultureIgnoreCase)).ToList();

            if (!packageConfiguration.Any())
            {
                packageComparisonData.MyPackageData.Group = HelperFunctions.OtherPackagesGroup;
                packageComparisonData.MyPackageData.PackageGroupId = HelperFunctions.OtherPackagesGroup;

                packageConfiguration = packageComparisonData.Configurations
                    .Where(data => string.Equals(data.PackageGroupId, packageComparisonData.MyPackageData.PackageGroupId, StringComparison.CurrentCultureIgnoreCase)).ToList();
            }

            if (!packageConfiguration.Any())
            {
                _loggerService.Trace("MissingPlanConfiguration", "No configuration data for plan " + packageComparisonData.MyPackageData.PackageGroupId);
                ShowErrorDialogAndReturn(model);

                return;
            }

            // Unlike the other renderers, this keeps the configuration object itself. The
            // Properties additions below go straight into that configuration's collection, not
            // into a copy.
            var myPackageGroupConfig = packageConfiguration.First();

            // If a render event fires again, Contains stops ShowMoreInfo being added twice, as it
            // stops the ShowEUDisclaimer additions further down.
            if (!myPackageGroupConfig.Properties.Contains("ShowMoreInfo"))
            {
                myPackageGroupConfig.Properties.Add("ShowMoreInfo");
            }

            var comparingPackageGroupConfiguration = packageComparisonData.Configurations
                .Where(data => string.Equals(data.PackageGroupId, packageComparisonData.ComparingPackageData.PackageGroupId, StringComparison.CurrentCultureIgnoreCase)).ToList();

            if (!comparingPackageGroupConfiguration.Any())
            {
                packageComparisonData.ComparingPackageData.PackageGroupId = HelperFunctions.OtherPackagesGroup;
                comparingPackageGroupConfiguration = packageComparisonData.Configurations
                    .Where(data => string.Equals(data.PackageGroupId, packageComparisonData.ComparingPackageData.PackageGroupId, StringComparison.CurrentCultureIgnoreCase)).ToList();
            }

            if (!comparingPackageGroupConfiguration.Any())
            {
                _loggerService.Trace("MissingPlanConfiguration", "No configuration data for plan " + packageComparisonData.ComparingPackageData.PackageGroupId);
                ShowErrorDialogAndReturn(model);

                return;
            }

            var comparingPackageGroupConfig = comparingPackageGroupConfiguration.First();

            // Adjusts which data rows each side's configuration shows, keyed on whether the
            // configuration already lists the tariff-data row.
            AddVisibilityToProperty(
                ref myPackageGroupConfig,
                packageComparisonData.MyPackageData,
                "ShowDataFreeAllowanceEU",
                "ShowTariffFreeDataAndFreeAllowanceEU",
                "ShowTariffFreeData");

            AddVisibilityToProperty(
                ref comparingPackageGroupConfig,
                packageComparisonData.ComparingPackageData,
                "ShowDataFreeAllowanceEU",
                "ShowTariffFreeDataAndFreeAllowanceEU",
                "ShowTariffFreeData");

            // The union is taken after AddVisibilityToProperty, so names added or removed there
            // are already reflected.
            var mergedPropertiesList = myPackageGroupConfig.Properties.Union(comparingPackageGroupConfig.Properties).ToList().Distinct().ToList();

            if (!_euRegulationActive && !mergedPropertiesList.Contains("ShowEUDisclaimer"))
            {
                if (mergedPropertiesList.Contains("ShowFreeMinutesSMSandMMS") ||
                    mergedPropertiesList.Contains("ShowTariffFreeMessages") ||
                    mergedPropertiesList.Contains("ShowTariffFreeMinutes") ||
                    mergedPropertiesList.Contains("ShowDataFreeAllowanceEU") ||
                    mergedPropertiesList.Contains("ShowTariffFreeDataAndFreeAllowanceEU") ||
                    mergedPropertiesList.Contains("ShowFreeUnitsOutsideEU"))
                {
                    mergedPropertiesList.Add("ShowEUDisclaimer");
                    myPackageGroupConfig.Properties.Add("ShowEUDisclaimer");
                    comparingPackageGroupConfig.Properties.Add("ShowEUDisclaimer");
                }
            }

            var packageProperties = new List<PackageProperties>();
            foreach (var item in mergedPropertiesList)
            {
                var propertyData = PackageDetailsPropertyData.GetPropertyDataByName(item);

                if (propertyData != null)
                {
                    packageProperties.Add(new PackageProperties
                    {
                        Name = item,
                        Priority = propertyData.Priority,
                        PropertyData = propertyData
                    });
                }
            }

            packageProperties.Sort((p1, p2) => p1.Priority.CompareTo(p2.Priority));

            var grid = CreateDataGrid();
            var row = 0;

            AddPackageNames(model, grid, row, row + 1);
            row += 2;

            AddSeparator(grid, row);
            row++;

            AddMonthlyFee(model, grid, row, row + 1);
            row += 2;

            AddSeparator(grid, row);
            row++;

            foreach (var packageProperty in packageProperties)
            {
                var propertyData = packageProperty.PropertyData;

                if (propertyData != null)
                {
                    // Here the custom handler returns how many grid rows it used (0, 1 or 2)
                    // instead of a flag. The counter advances by exactly that many before the
                    // separator, so single-row entries such as the TV box take one row.
                    var explicitSpaces = 0;

                    if (propertyData.CustomHandling)
                    {
                        explicitSpaces = HandleCustomPropertyData(
                            propertyData,
                            grid,
                            model.FixedPackageComparison,
                            myPackageGroupConfig,
                            comparingPackageGroupConfig,
                            row);
                    }
                    else
                    {
                        AddPropertyData(
                            propertyData,
                            grid,
                            GetPropertyValue(propertyData, model.FixedPackageComparison.MyPackageData, myPackageGroupConfig),
                            GetPropertyValue(propertyData, model.FixedPackageComparison.ComparingPackageData, comparingPackageGroupConfig),
                            row);

                        explicitSpaces = 2;
                    }

                    if (explicitSpaces > 0)
                    {
                        row += explicitSpaces;
                        AddSeparator(grid, row);
                        row++;
                    }
                }
            }

            // A fixed 110-unit row holds the button. The button is vertically centred in it, where
            // the other renderers use an auto row.
            grid.RowDefinitions.Add(new RowDefinition
            {
                Height = 110
            });

            if (model.CanActivate)
            {
                var activateButton = new CyvotorBobButton
                    {
                        Text = PackageComparisonResources.Button_ActivatePackage,
                        HorizontalOptions = LayoutOptions.Fill,
                        VerticalOptions = LayoutOptions.Center,
                        Style = (Style) Application.Current.Resources["MainButton"],
                        Margin = new Thickness(30, 15)
                    }
                    .Bind(CyvotorBaseButton.CommandProperty, new Binding(nameof(PackageComparisonViewModel.ActivatePackageCommand)));

                grid.Children.Add(activateButton, 2, row);
            }

            Device.BeginInvokeOnMainThread(
                () =>
                {
                    MainLayout.Children.Clear();
                    MainLayout.Children.Add(grid);

                    model.MainLayoutVisibility = true;
                    model.ShowProgress = false;
                });
        }

        /// <summary>
        /// Three columns: two equal star columns for the packages with an auto column between them
        /// for the vertical divider. The two auto rows it creates are the ones AddPackageNames
        /// fills. Callers add every further row definition themselves.
        /// </summary>
        private static Grid CreateDataGrid()
        {
            var grid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0
            };

            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            return grid;
        }

        /// <summary>
        /// Filters by the configuration key (Name) but reads the model through PropertyName. These
        /// are two different fields of PropertyData.
        /// </summary>
        private static PropertyModel GetPropertyValue(PropertyData propertyData, PackagePostpaidModel packageDetails, List<string> displayData)
        {
            if (!displayData.Contains(propertyData.Name))
            {
                return new PropertyModel();
            }

            return GetPropertyValue(propertyData.PropertyName, packageDetails);
        }

        /// <summary>
        /// An HTML characteristic takes priority. For "Price" the lookup is "PRICEHTML", compared
        /// upper-cased, and a match returns HTML content. Otherwise the model property is read by
        /// reflection and turned into a string. A missing property or a null value throws inside
        /// the try, and the catch turns that into an empty PropertyModel.
        /// </summary>
        private static PropertyModel GetPropertyValue(string propertyName, PackagePostpaidModel packageDetails)
        {
            try
            {
                var components = packageDetails.HtmlCharacteristics;
                var htmlPropertyName = (propertyName + "Html").ToUpper();

                if (components != null && components.Any(x => x.Name.ToUpper() == htmlPropertyName))
                {
                    return new PropertyModel
                    {
                        Value = components.FirstOrDefault(x => x.Name.ToUpper() == htmlPropertyName)?.Content,
                        TextType = TextType.Html
                    };
                }

                return new PropertyModel
                {
                    Value = typeof(PackagePostpaidModel).GetRuntimeProperty(propertyName).GetValue(packageDetails).ToString()
                };
            }
            catch
            {
                return new PropertyModel(); // Return empty object
            }
        }

        /// <summary>
        /// The same HTML-first lookup, then reflection, as the postpaid overload, but reflecting
        /// over ProductPackage.
        /// </summary>
        private PropertyModel GetPropertyValue(string propertyName, ProductPackage packageDetails)
        {
            try
            {
                var components = packageDetails.HtmlCharacteristics;
                var htmlPropertyName = (propertyName + "Html").ToUpper();

                if (components != null && components.Any(x => x.Name.ToUpper() == htmlPropertyName))
                {
                    return new PropertyModel
                    {
                        Value = components.FirstOrDefault(x => x.Name.ToUpper() == htmlPropertyName)?.Content,
                        TextType = TextType.Html
                    };
                }

                return new PropertyModel
                {
                    Value = typeof(ProductPackage).GetRuntimeProperty(propertyName).GetValue(packageDetails).ToString()
                };
            }
            catch
            {
                return new PropertyModel(); // Return empty object
            }
        }

        /// <summary>
        /// The display filter here reads the configuration's Properties, so it sees names added to
        /// that configuration while rendering.
        /// </summary>
        private PropertyModel GetPropertyValue(PropertyData propertyData, PackagePostpaidLineUsernameModel packageDetails, PackageGroupConfiguration displayData)
        {
            if (!displayData.Properties.Contains(propertyData.Name))
            {
                return new PropertyModel();
            }

            return GetPropertyValue(propertyData.PropertyName, packageDetails);
        }

        /// <summary>
        /// Same lookup as the other overloads, reflecting over the line-username package type. A
        /// missing or null property yields an empty PropertyModel.
        /// </summary>
        private PropertyModel GetPropertyValue(string propertyName, PackagePostpaidLineUsernameModel packageDetails)
        {
            try
            {
                var components = packageDetails.HtmlCharacteristics;
                var htmlPropertyName = (propertyName + "Html").ToUpper();

                if (components != null && components.Any(x => x.Name.ToUpper() == htmlPropertyName))
                {
                    return new PropertyModel
                    {
                        Value = components.FirstOrDefault(x => x.Name.ToUpper() == htmlPropertyName)?.Content,
                        TextType = TextType.Html
                    };
                }

                return new PropertyModel
                {
                    Value = typeof(PackagePostpaidLineUsernameModel).GetRuntimeProperty(propertyName).GetValue(packageDetails).ToString()
                };
            }
            catch
            {
                return new PropertyModel(); // Return empty object
            }
        }

        /// <summary>
        /// Changes the passed instance in place and returns it. A null value and "-" both end up as
        /// "/". Any other value is HTML-decoded, has line-break tags turned into newlines, and then
        /// goes through the yes/no mapping.
        /// </summary>
        private PropertyModel GetMappedPropertyValue(PropertyModel packageValue)
        {
            if (packageValue.Value != null)
            {
                if (packageValue.Value == "-")
                {
                    packageValue.Value = "/";
                }

                packageValue.Value = MapStringToLocalizedString(HelperFunctions.ReplaceBRwithNewline(WebUtility.HtmlDecode(packageValue.Value)));
            }
            else
            {
                packageValue.Value = "/";
            }

            return packageValue;
        }

        /// <summary>
        /// Adds two auto rows: row holds both values with a divider between, and row+1 holds the
        /// info caption under the first column only. Only Text values are mapped, and HTML values
        /// are passed through untouched.
        /// </summary>
        private void AddPropertyData(PropertyData propertyData, Grid grid, PropertyModel myPackageValue, PropertyModel comparingPackageValue, int row, int size = 18, string style = "LabelNormal")
        {
            // Mappings
            var myPackageData = myPackageValue.TextType == TextType.Text ? GetMappedPropertyValue(myPackageValue) : myPackageValue;
            var comparingPackageData = comparingPackageValue.TextType == TextType.Text ? GetMappedPropertyValue(comparingPackageValue) : comparingPackageValue;

            grid.RowDefinitions.Add(new RowDefinition
            {
                Height = GridLength.Auto
            });

            grid.Children.Add(GetDataLayout(myPackageData, size, style), 0, row);
            grid.Children.Add(new StackLayout {Style = (Style) Application.Current.Resources["Divider"]}, 1, row);
            grid.Children.Add(GetDataLayout(comparingPackageData, size, style), 2, row);

            grid.RowDefinitions.Add(new RowDefinition
            {
                Height = GridLength.Auto
            });
            grid.Children.Add(new StackLayout {Style = (Style) Application.Current.Resources["Divider"]}, 1, row + 1);

            // The alternative caption is used only when the EU regulation flag is on and an
            // alternative text exists; otherwise the normal InfoText is shown.
            grid.Children.Add(
                GetInfoLayout(_euRegulationActive && !string.IsNullOrEmpty(propertyData.AlternativeInfoText)
                    ? propertyData.AlternativeInfoText
                    : propertyData.InfoText),
                0,
                row + 1);
        }

        /// <summary>
        /// Returns the localized true or false text from the shared resources.
        /// </summary>
        private static string BooleanToLocalizedString(bool propertyObject)
        {
            return propertyObject ? CommonResources.BoolTrue : CommonResources.BoolFalse;
        }

        /// <summary>
        /// Matching is on an upper-cased copy, so "y", "Y", "true" and "TRUE" all map. Unmatched
        /// input is returned with its original casing. The N and Y cases return literal strings,
        /// while TRUE and FALSE come from resources.
        /// </summary>
        private static string MapStringToLocalizedString(string propertyObject)
        {
            var propertyValue = propertyObject.ToUpper();

            switch (propertyValue)
            {
                case "N":
                    return "Ne";
                case "Y":
                    return "Da";
                case "TRUE":
                    return CommonResources.BoolTrue;
                case "FALSE":
                    return CommonResources.BoolFalse;
                default:
                    return propertyObject;
            }
        }

        /// <summary>
        /// Builds one text from three call values, adding a network suffix to each value that
        /// differs from at least one of the others. Trace: own "A", other "B", landline "B" gives
        /// "A"+own-suffix, then a new line with "B"+other-suffix, then another with
        /// "B"+landline-suffix. When all three are equal, only the bare own-net value is returned.
        /// Any exception returns null.
        /// </summary>
        private PropertyModel GetCallsInfo(PackagePostpaidModel package)
        {
            try
            {
                var callsInfo = !string.IsNullOrEmpty(package.CallsOwnNet) ? package.CallsOwnNet : string.Empty;

                if ((package.CallsOwnNet != package.CallsOtherMobile) || (package.CallsOwnNet != package.CallsFix))
                {
                    callsInfo += PackageComparisonResources.InOwnNetwork;
                }

                if ((package.CallsOtherMobile != package.CallsOwnNet) || (package.CallsOtherMobile != package.CallsFix))
                {
                    callsInfo += !string.IsNullOrEmpty(package.CallsOtherMobile) ? Environment.NewLine + package.CallsOtherMobile + PackageComparisonResources.InOtherNetworks : string.Empty;
                }

                if ((package.CallsFix != package.CallsOwnNet) || (package.CallsFix != package.CallsOtherMobile))
                {
                    callsInfo += !string.IsNullOrEmpty(package.CallsFix) ? "\n" + package.CallsFix + PackageComparisonResources.InFixNetworks : string.Empty;
                }

                return new PropertyModel
                {
                    Value = callsInfo
                };
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true only when two rows were added. The description row draws nothing and
        /// returns false, as does any other name.
        /// </summary>
        private bool HandleCustomPropertyData(PropertyData propertyData, Grid grid, PrepaidPackageComparison comparison, int row)
        {
            if (propertyData.Name == "ShowDescription")
            {
                return false;
            }
            else if (propertyData.Name == "ShowEUDisclaimer")
            {
                // The disclaimer is one literal text, not a resource string. It spans all three
                // columns and two rows, matching the two rows the caller then skips.
                var modelEu = new PropertyModel {Value = @"* Informativni prikaz količin znotraj posameznega paketa, ki jih je možno uporabiti brez doplačila za storitve v EU/EEA gostovanju od dne 15. 6. 2017 dalje."};

                grid.RowDefinitions.Add(new RowDefinition {Height = GridLength.Auto});
                grid.RowDefinitions.Add(new RowDefinition {Height = GridLength.Auto});

                var euLayout = GetDataLayout(modelEu, 14, "LabelNormalStar");
                Grid.SetColumnSpan(euLayout, 3);
                Grid.SetRowSpan(euLayout, 2);
                Grid.SetRow(euLayout, row);

                grid.Children.Add(euLayout);

                return true;
            }
            else if (propertyData.Name == "ShowReferenceDesc")
            {
                AddPropertyData(
                    propertyData,
                    grid,
                    GetPropertyValue(propertyData.PropertyName, comparison.MyPackageData),
                    GetPropertyValue(propertyData.PropertyName, comparison.ComparingPackageData),
                    row,
                    14,
                    "LabelNormalShadow");

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true when it has drawn two rows. Names it does not recognise, and rows it
        /// chooses to hide, return false and add nothing.
        /// </summary>
        private bool HandleCustomPropertyData(PropertyData propertyData, Grid grid, PostpaidPackageComparison comparison, List<string> myDisplayData, List<string> comparingDisplayData, int row)
        {
            if (propertyData.Name == "ShowCallsOwnNetCallsOtherMobileCallsOwnNet")
            {
                AddPropertyData(
                    propertyData,
                    grid,
                    GetCallsInfo(comparison.MyPackageData),
                    GetCallsInfo(comparison.ComparingPackageData),
                    row);

                return true;
            }
            else if (propertyData.Name == "ShowMoreInfo")
            {
                // Don't show more info
                return false;
            }
            else if (propertyData.Name == "ShowTariffFreeMessages")
            {
                // For public administration users the caption is replaced on the PropertyData
                // instance itself, before the row is drawn.
                if (XApp.UserProfile.IsPublicAdministrationUser)
                {
                    propertyData.InfoText = PackageComparisonResources.IncludedSMSOnly;
                }

                AddPropertyData(
                    propertyData,
                    grid,
                    GetPropertyValue(propertyData, comparison.MyPackageData, myDisplayData),
                    GetPropertyValue(propertyData, comparison.ComparingPackageData, comparingDisplayData),
                    row);

                return true;
            }
            else if (propertyData.Name == "ShowFreeMinutesSMSandMMS")
            {
                if (XApp.UserProfile.IsPublicAdministrationUser)
                {
                    propertyData.InfoText = PackageComparisonResources.FreeMinutesSMSOnly;
                    propertyData.AlternativeInfoText = PackageComparisonResources.FreeMinutesSmsOnlyAlt;
                }

                AddPropertyData(
                    propertyData,
                    grid,
                    GetPropertyValue(propertyData, comparison.MyPackageData, myDisplayData),
                    GetPropertyValue(propertyData, comparison.ComparingPackageData, comparingDisplayData),
                    row);

                return true;
            }
            else if (propertyData.Name == "ShowDataTransferSpeed" ||
                     propertyData.Name == "ShowDataFullSpeedInInitialPeriod" ||
                     propertyData.Name == "ShowDataLte" ||
                     propertyData.Name == "ShowFreeUnitsEUSerbiaMacedonia" ||
                     propertyData.Name == "ShowDataRoamingLimitedCostInEU")
            {
                // Public administration users never see these rows. Returning false tells the
                // caller no rows were used.
                if (XApp.UserProfile.IsPublicAdministrationUser)
                {
                    // Do not display these properties
                    return false;
                }

                AddPropertyData(
                    propertyData,
                    grid,
                    GetPropertyValue(propertyData, comparison.MyPackageData, myDisplayData),
                    GetPropertyValue(propertyData, comparison.ComparingPackageData, comparingDisplayData),
                    row);

                return true;
            }
            else if (propertyData.Name == "ShowEUDisclaimer")
            {
                var modelEu = new PropertyModel {Value = @"* Informativni prikaz količin znotraj posameznega paketa, ki jih je možno uporabiti brez doplačila za storitve v EU/EEA gostovanju od dne 15. 6. 2017 dalje."};

                grid.RowDefinitions.Add(new RowDefinition {Height = GridLength.Auto});
                grid.RowDefinitions.Add(new RowDefinition {Height = GridLength.Auto});

                var euLayout = GetDataLayout(modelEu, 14, "LabelNormalStar");
                Grid.SetColumnSpan(euLayout, 3);
                Grid.SetRowSpan(euLayout, 2);
                Grid.SetRow(euLayout, row);

                grid.Children.Add(euLayout);

                return true;
            }
            else if (propertyData.Name == "ShowReferenceDesc" || propertyData.Name == "ShowDataFreeAllowanceSelected")
            {
                // The same two-row layout as AddPropertyData but in the smaller shadow style. Both
                // cells are always passed through value mapping, even HTML ones.
                var myPackageCellData = GetMappedPropertyValue(GetPropertyValue(propertyData, comparison.MyPackageData, myDisplayData));
                var compareToPackageCellData = GetMappedPropertyValue(GetPropertyValue(propertyData, comparison.ComparingPackageData, comparingDisplayData));

                grid.RowDefinitions.Add(new RowDefinition {Height = GridLength.Auto});

                var myPackageLayout = GetDataLayout(myPackageCellData, 14, "LabelNormalShadow");
                grid.Children.Add(myPackageLayout, 0, row);

                grid.Children.Add(new StackLayout {Style = (Style) Application.Current.Resources["Divider"]}, 1, row);

                var compareToPackageLayout = GetDataLayout(compareToPackageCellData, 14, "LabelNormalShadow");
                grid.Children.Add(compareToPackageLayout, 2, row);

                grid.RowDefinitions.Add(new RowDefinition {Height = GridLength.Auto});
                grid.Children.Add(new StackLayout {Style = (Style) Application.Current.Resources["Divider"]}, 1, row + 1);

                grid.Children.Add(
                    GetInfoLayout(_euRegulationActive && !string.IsNullOrEmpty(propertyData.AlternativeInfoText)
                        ? propertyData.AlternativeInfoText
                        : propertyData.InfoText),
                    0,
                    row + 1);

                return true;
            }
            else if (propertyData.Name == "ShowTariffFreeDataAndAllowanceEUMerged")
            {
                // Builds a cell from the free data text, with an EU allowance line under it. An
                // allowance of "/" leaves just the data text. "0 MB" gets a fixed lead-in before
                // the amount, and other amounts get one extra word. For example, data "10 GB" with
                // allowance "5 GB" becomes "10 GB", a newline, then the lead-in, "5 GB" and a
                // fixed suffix.
                var cellContentMyPackage = comparison.MyPackageData.TariffFreeData;
                if (!string.IsNullOrEmpty(comparison.MyPackageData.DataFreeAllowanceEU))
                {
                    if (comparison.MyPackageData.DataFreeAllowanceEU == "0 MB")
                    {
                        cellContentMyPackage = comparison.MyPackageData.TariffFreeData + "\n" + "od tega" + " " + comparison.MyPackageData.DataFreeAllowanceEU.Replace("0 MB", "0 MB") + " " +
                                               "v EU/EEA";
                    }
                    else
                    {
                        cellContentMyPackage = comparison.MyPackageData.DataFreeAllowanceEU == "/" ? comparison.MyPackageData.TariffFreeData :
                            comparison.MyPackageData.TariffFreeData + "\n" + "od tega" + " " + "do" + " " + comparison.MyPackageData.DataFreeAllowanceEU + " " + "v EU/EEA";
                    }
                }

                // The comparing side starts from an empty string when there is no data text; the
                // same steps then run as for the user's package.
                var cellContentComparingPackage = comparison.ComparingPackageData.TariffFreeData ?? "";
                if (!string.IsNullOrEmpty(comparison.ComparingPackageData.DataFreeAllowanceEU))
                {
                    if (comparison.ComparingPackageData.DataFreeAllowanceEU == "0 MB")
                    {
                        cellContentComparingPackage = comparison.ComparingPackageData.TariffFreeData + "\n" + "od tega" + " " + comparison.ComparingPackageData.DataFreeAllowanceEU.Replace("0 MB", "0 MB") +
                                                      " " + "v EU/EEA";
                    }
                    else
                    {
                        cellContentComparingPackage = comparison.ComparingPackageData.DataFreeAllowanceEU == "/" ? comparison.ComparingPackageData.TariffFreeData :
                            comparison.ComparingPackageData.TariffFreeData + "\n" + "od tega" + " " + "do" + " " + comparison.ComparingPackageData.DataFreeAllowanceEU + " " +
                                                      "v EU/EEA";
                    }
                }

                AddPropertyData(propertyData, grid, new PropertyModel {Value = cellContentMyPackage}, new PropertyModel {Value = cellContentComparingPackage}, row);

                return true;
            }

            return false;
        }

        /// <summary>
        /// The return value is the number of grid rows used. 0 means nothing was drawn; 1 is a
        /// single row with no caption; 2 is a value row plus a caption row. The caller relies on
        /// this count matching the row definitions added here.
        /// </summary>
        private int HandleCustomPropertyData(PropertyData propertyData, Grid grid, LineUsernamePackageComparison comparison, PackageGroupConfiguration myDisplayData, PackageGroupConfiguration comparingDisplayData, int row)
        {
            if (propertyData.Name == "ShowMoreInfo")
            {
                return 0;
            }
            else if (propertyData.Name == "ShowInternetSpeed")
            {
                // Comparing side: a merged speed value is preferred. Otherwise the DSL and FTTH
                // values are stacked on two lines; with both missing the cell is just a newline.
                var internetSpeedDsl = GetPropertyValue("InternetSpeedDsl", comparison.ComparingPackageData);
                var internetSpeedFtth = GetPropertyValue("InternetSpeedFtth", comparison.ComparingPackageData);
                var mergedInternetSpeed = GetPropertyValue("InternetSpeed", comparison.ComparingPackageData);
                var actualInternetSpeed = GetPropertyValue("InternetSpeedActual", comparison.MyPackageData);

                PropertyModel internetSpeed;
                PropertyModel myInternetSpeed;

                if (string.IsNullOrEmpty(mergedInternetSpeed.Value))
                {
                    internetSpeed = new PropertyModel
                    {
                        Value = internetSpeedDsl.Value + Environment.NewLine + internetSpeedFtth.Value
                    };
                }
                else
                {
                    internetSpeed = new PropertyModel
                    {
                        Value = mergedInternetSpeed.Value,
                        TextType = mergedInternetSpeed.TextType
                    };
                }

                // User's side falls back in three steps: the actual speed, then the merged speed,
                // then DSL and FTTH on two lines.
                myInternetSpeed = actualInternetSpeed;
                if (string.IsNullOrEmpty(myInternetSpeed.Value))
                {
                    myInternetSpeed = GetPropertyValue("InternetSpeed", comparison.MyPackageData);
                }

                if (string.IsNullOrEmpty(myInternetSpeed.Value))
                {
                    myInternetSpeed = new PropertyModel
                    {
                        Value = string.Format("{0}\n{1}", GetPropertyValue("InternetSpeedDsl", comparison.MyPackageData).Value, GetPropertyValue("InternetSpeedFtth", comparison.MyPackageData).Value)
                    };
                }

                AddPropertyData(
                    propertyData,
                    grid,
                    myInternetSpeed,
                    internetSpeed,
                    row);

                return 2;
            }
            else if (propertyData.Name == "ShowTvSchema")
            {
                // When the user's TV option is dropped, both cells show the "off" text in a larger
                // light style. This is decided only by the user's package, not the comparing one.
                if (comparison.MyPackageData.TvDropActive)
                {
                    var cellData = new PropertyModel
                    {
                        Value = PackageComparisonResources.OptionOff
                    };

                    AddPropertyData(propertyData, grid, cellData, cellData, row, 20, "LabelNormalLight");
                    return 2;
                }

                // A single row with no caption row. The explanatory caption is drawn inside the
                // user's TV box instead, which is why this returns 1.
                grid.RowDefinitions.Add(new RowDefinition {Height = GridLength.Auto});

                var myPackageTvData = CreateTvDataBox(comparison.MyPackageData, propertyData.InfoText); // Extra InfoLabel data for TV PackageType_Metodologija TH+
                grid.Children.Add(myPackageTvData, 0, row);

                grid.Children.Add(new StackLayout {Style = (Style) Application.Current.Resources["Divider"]}, 1, row);

                var comparingPackageTvData = CreateTvDataBox(comparison.ComparingPackageData, " "); // Dummy Extra InfoLabel data to center last column wit one line text
                grid.Children.Add(comparingPackageTvData, 2, row);

                return 1;
            }
            else if (propertyData.Name == "ShowFixFreeMinutes")
            {
                // Uses the same "off" override as the TV row, here keyed on the user's landline
                // option being dropped.
                if (comparison.MyPackageData.FixDropActive)
                {
                    var cellData = new PropertyModel
                    {
                        Value = PackageComparisonResources.OptionOff
                    };

                    AddPropertyData(propertyData, grid, cellData, cellData, row, 20, "LabelNormalLight");
                    return 2;
                }

                AddPropertyData(
                    propertyData,
                    grid,
                    GetPropertyValue(propertyData, comparison.MyPackageData, myDisplayData),
                    GetPropertyValue(propertyData, comparison.ComparingPackageData, comparingDisplayData),
                    row);

                return 2;
            }
            else if (propertyData.Name == "ShowEUDisclaimer")
            {
                // Unlike the postpaid version, the disclaimer uses a single row with no row span,
                // and returns 1 to match.
                var modelEu = new PropertyModel {Value = @"* Informativni prikaz količin znotraj posameznega paketa, ki jih je možno uporabiti brez doplačila za storitve v EU/EEA gostovanju od dne 15. 6. 2017 dalje."};
                grid.RowDefinitions.Add(new RowDefinition {Height = GridLength.Auto});

                var euLayout = GetDataLayout(modelEu, 14, "LabelNormalStar");
                Grid.SetColumnSpan(euLayout, 3);
                Grid.SetRow(euLayout, row);

                grid.Children.Add(euLayout);

                return 1;
            }
            else if (propertyData.Name == "ShowReferenceDesc")
            {
                AddPropertyData(
                    propertyData,
                    grid,
                    GetPropertyValue(propertyData, comparison.MyPackageData, myDisplayData),
                    GetPropertyValue(propertyData, comparison.ComparingPackageData, comparingDisplayData),
                    row,
                    14,
                    "LabelNormalShadow");

                return 2;
            }

            return 0;
        }

        /// <summary>
        /// Each Insert at index 0 pushes earlier items down, so the final order is the TV schema
        /// text, then the channels link when a URL exists, then the description.
        /// </summary>
        private StackLayout CreateTvDataBox(PackagePostpaidLineUsernameModel package, string infoText)
        {
            var descriptionLayout = CreateDataLayout();

            // Info Data
            var labelInfo = CreateLabel(package.TvSchema, 14);
            labelInfo.Margin = new Thickness(0, 8, 0, 0);

            // Description
            var labelDescription = CreateLabel(infoText, 14, "LabelNormalShadow");
            labelDescription.Margin = new Thickness(0, 5, 0, 8);

            descriptionLayout.Children.Insert(0, labelDescription);
            if (!string.IsNullOrEmpty(package.TvSchemaURL)) // Info URL
            {
                var linkLayout = CreateLink(PackageComparisonResources.ChannelsLink, package.TvSchemaURL, 14, "LabelNormal", "ArrowColor", 14);
                linkLayout.Margin = new Thickness(0, 5, 0, 0);

                descriptionLayout.Children.Insert(0, linkLayout);
            }

            descriptionLayout.Children.Insert(0, labelInfo);

            return descriptionLayout;
        }

        /// <summary>
        /// Only postpaid and line-username supply values; any other plan gets two empty cells. The
        /// value goes in rowData and the "Subscription" caption in rowTitle below it, which is why
        /// callers pass row and row + 1 in that order.
        /// </summary>
        private void AddMonthlyFee(PackageComparisonViewModel model, Grid grid, int rowData, int rowTitle)
        {
            grid.RowDefinitions.Add(new RowDefinition {Height = GridLength.Auto});

            PropertyModel packageValue;
            PropertyModel comparingPackageValue;

            switch (model.PackagePlan)
            {
                case PackagePlan.Postpaid:
                    packageValue = GetPropertyValue("Price", model.PostpaidPackageComparison.MyPackageData);
                    comparingPackageValue = GetPropertyValue("Price", model.PostpaidPackageComparison.ComparingPackageData);
                    break;
                case PackagePlan.PostpaidLineUsername:
                    // For line-username packages the actual fee is preferred whenever it is
                    // non-null, even if it is empty.
                    packageValue = model.FixedPackageComparison.MyPackageData.MonthlyFeeActual != null
                        ? GetPropertyValue("MonthlyFeeActual", model.FixedPackageComparison.MyPackageData)
                        : GetPropertyValue("MonthlyFee", model.FixedPackageComparison.MyPackageData);
                    comparingPackageValue = model.FixedPackageComparison.ComparingPackageData.MonthlyFeeActual != null
                        ? GetPropertyValue("MonthlyFeeActual", model.FixedPackageComparison.ComparingPackageData)
                        : GetPropertyValue("MonthlyFee", model.FixedPackageComparison.ComparingPackageData);
                    break;
                default:
                    packageValue = new PropertyModel();
                    comparingPackageValue = new PropertyModel();
                    break;
            }

            grid.Children.Add(GetDataLayout(packageValue), 0, rowData);

            grid.Children.Add(new StackLayout {Style = (Style) Application.Current.Resources["Divider"]}, 1, rowData);

            grid.Children.Add(GetDataLayout(comparingPackageValue), 2, rowData);

            grid.RowDefinitions.Add(new RowDefinition {Height = GridLength.Auto});
            grid.Children.Add(new StackLayout {Style = (Style) Application.Current.Resources["Divider"]}, 1, rowTitle);
            grid.Children.Add(GetInfoLayout(PackageComparisonResources.Subscription), 0, rowTitle);
        }

        private StackLayout CreateDataLayout()
        {
            return new StackLayout
            {
                Margin = new Thickness(5, 10, 5, 3),
                Spacing = 0
            };
        }

        /// <summary>
        /// A value equal to the infinity string becomes an icon aligned to the bottom. HTML values
        /// become an HTML label. Anything else goes to the shared text renderer with the given size
        /// and style.
        /// </summary>
        private StackLayout GetDataLayout(PropertyModel pModel, int size = 18, string style = "LabelNormal")
        {
            var descriptionLayout = CreateDataLayout();

            if (pModel.TextType == TextType.Text && !string.IsNullOrEmpty(pModel.Value) && pModel.Value == Infinity)
            {
                descriptionLayout.Children.Add(new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.End,
                    Style = (Style) Application.Current.Resources["Icon_Infinity"]
                });

                descriptionLayout.VerticalOptions = LayoutOptions.End;
            }
            else if (pModel.TextType == TextType.Html)
            {
                descriptionLayout.Children.Add(
                    new Label
                    {
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                        Style = (Style) Application.Current.Resources[style],
                        FontSize = size,
                        TextType = TextType.Html,
                        Text = pModel.Value,
                        HorizontalTextAlignment = TextAlignment.Center
                    });
            }
            else
            {
                descriptionLayout.Children.Add(UiHelpers.RenderTextData(pModel.Value, size, style, TextAlignment.Center));
            }

            return descriptionLayout;
        }

        /// <summary>
        /// Any asterisk in the caption switches to the formatted label, so the starred part is
        /// coloured.
        /// </summary>
        private StackLayout GetInfoLayout(string pText)
        {
            var infoLayout = new StackLayout
            {
                Margin = new Thickness(5, 3, 5, 10),
                Spacing = 0
            };

            infoLayout.Children.Add(pText.Contains("*")
                ? CreateFormattedLabel(pText, 14, "LabelNormalShadow")
                : CreateLabel(pText, 14, "LabelNormalShadow"));

            return infoLayout;
        }

        /// <summary>
        /// An empty or null value shows the "no data" resource text, so a cell is never left blank.
        /// </summary>
        private Label CreateLabel(string propertyValue, int size = 18, string valueStyle = "LabelNormal")
        {
            var label = new Label
            {
                Text = !string.IsNullOrEmpty(propertyValue) ? propertyValue : PackageComparisonResources.NoData,
                Style = (Style) Application.Current.Resources[valueStyle],
                FontSize = size,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };

            return label;
        }

        private Label CreateFormattedLabel(string propertyValue, int size = 18, string valueStyle = "LabelNormal")
        {
            var label = new Label
            {
                Style = (Style) Application.Current.Resources[valueStyle],
                FontSize = size,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };

            var value = !string.IsNullOrEmpty(propertyValue) ? propertyValue : PackageComparisonResources.NoData;

            if (value.Contains("*"))
            {
                // The lookahead splits before each asterisk and keeps it in the next piece. "a *b
                // *c" gives "a ", "*b " and "*c". Text starting with "*" also yields an empty
                // first piece, which becomes an empty plain span.
                var splitArray = System.Text.RegularExpressions.Regex.Split(value, @"(?=[*])");

                var formattedText = new FormattedString();

                foreach (var text in splitArray)
                {
                    if (text.StartsWith("*"))
                    {
                        formattedText.Spans.Add(new Span
                        {
                            Text = text,
                            ForegroundColor = (Color) Application.Current.Resources["LabelStarColor"]
                        });
                    }
                    else
                    {
                        formattedText.Spans.Add(new Span
                        {
                            Text = text
                        });
                    }
                }

                label.FormattedText = formattedText;
            }
            else
            {
                label.Text = value;
            }

            return label;
        }

        /// <summary>
        /// A tappable label, with an optional arrow icon beside it, stacked above a 1-unit black
        /// line used as an underline.
        /// </summary>
        private StackLayout CreateLink(string linkName, string url, int size, string style, string iconColor, double iconSize)
        {
            var linkContainer = new StackLayout
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Horizontal
            };

            // The URL travels as the command parameter. The command itself is bound by name, so it
            // resolves through the inherited BindingContext to the view model.
            linkContainer.GestureRecognizers.Add(new TapGestureRecognizer {CommandParameter = url}.Bind(TapGestureRecognizer.CommandProperty, new Binding(nameof(PackageComparisonViewModel.GoToUrlCommand))));

            linkContainer.Children.Add(CreateLabel(linkName, size, style));

            if (!string.IsNullOrEmpty(iconColor))
            {
                linkContainer.Children.Add(new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Style = (Style) Application.Current.Resources["Icon_ArrowRight"],
                    TextColor = (Color) Application.Current.Resources[iconColor],
                    FontSize = iconSize,
                    Margin = new Thickness(5, 0, 0, 0)
                });
            }

            var linkHolderLayout = new StackLayout
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Center
            };

            linkHolderLayout.Children.Add(linkContainer);

            linkHolderLayout.Children.Add(new BoxView
            {
                BackgroundColor = Color.Black,
                VerticalOptions = LayoutOptions.End,
                WidthRequest = linkContainer.Width,
                HeightRequest = 1
            });

            return linkHolderLayout;
        }

        /// <summary>
        /// Adds its own 1-unit row definition and a divider spanning all three columns. Callers
        /// must then advance the row counter by exactly one.
        /// </summary>
        private void AddSeparator(Grid grid, int row)
        {
            grid.RowDefinitions.Add(new RowDefinition {Height = 1});
            var horizontalDivider = new StackLayout
            {
                Style = (Style) Application.Current.Resources["HorizontalDivider"]
            };

            grid.Children.Add(horizontalDivider, 0, row);
            Grid.SetColumnSpan(horizontalDivider, 3);
        }

        /// <summary>
        /// Fills the two rows CreateDataGrid already defined. The title row holds the "My package"
        /// caption in the first column, and the data row holds both package names.
        /// </summary>
        private void AddPackageNames(PackageComparisonViewModel model, Grid grid, int gridRowTitle, int gridRowData)
        {
            var myBox = new BoxView {BackgroundColor = (Color) Application.Current.Resources["StackLayoutBackgroundGrey"]};
            var comparingBox = new BoxView {BackgroundColor = (Color) Application.Current.Resources["StackLayoutBackgroundGrey"]};

            // The grey boxes are added first and span all columns, so the labels added later in
            // the same rows are drawn over them.
            grid.Children.Add(myBox, 0, gridRowTitle);
            grid.Children.Add(comparingBox, 0, gridRowData);
            Grid.SetColumnSpan(myBox, 3);
            Grid.SetColumnSpan(comparingBox, 3);

            var myLayout = new StackLayout
            {
                Margin = new Thickness(5, 10, 5, 3),
                Spacing = 0
            };

            myLayout.Children.Add(new Label
            {
                Style = (Style) Application.Current.Resources["LabelBobDemi"],
                FontSize = 16,
                Text = PackageComparisonResources.MyPackage,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center
            });

            grid.Children.Add(myLayout, 0, gridRowTitle);
            grid.Children.Add(new StackLayout {Style = (Style) Application.Current.Resources["Divider"]}, 1, gridRowTitle);

            string packageName;
            string comparingPackageName;

            // Reads the name from whichever comparison matches the plan. Any other plan shows
            // empty names.
            switch (model.PackagePlan)
            {
                case PackagePlan.Prepaid:
                    packageName = model.PrepaidPackageComparison.MyPackageData.Name;
                    comparingPackageName = model.PrepaidPackageComparison.ComparingPackageData.Name;
                    break;
                case PackagePlan.Postpaid:
                    packageName = model.PostpaidPackageComparison.MyPackageData.Name;
                    comparingPackageName = model.PostpaidPackageComparison.ComparingPackageData.Name;
                    break;
                case PackagePlan.PostpaidLineUsername:
                    packageName = model.FixedPackageComparison.MyPackageData.Name;
                    comparingPackageName = model.FixedPackageComparison.ComparingPackageData.Name;
                    break;
                default:
                    packageName = string.Empty;
                    comparingPackageName = string.Empty;
                    break;
            }

            var myPackageLayout = GetDataLayout(new PropertyModel {Value = packageName});
            myPackageLayout.Margin = new Thickness(5, 3, 5, 10);
            grid.Children.Add(myPackageLayout, 0, gridRowData);

            var comparingPackageLayout = GetDataLayout(new PropertyModel {Value = comparingPackageName});
            comparingPackageLayout.Margin = new Thickness(5, 3, 5, 10);
            grid.Children.Add(comparingPackageLayout, 2, gridRowData);

            grid.Children.Add(new StackLayout {Style = (Style) Application.Current.Resources["Divider"]}, 1, gridRowData);
        }

        /// <summary>
        /// Only when every conditional name is present are the listed names removed and the
        /// combined name appended. For example,
        /// ["ShowTariffFreeData","ShowDataFreeAllowanceEU","X"] becomes
        /// ["X","ShowTariffFreeDataAndAllowanceEUMerged"]. If the first conditional is missing, the
        /// list is left untouched.
        /// </summary>
        private void MergeProperties(List<string> displayData, PackagePostpaidModel packageDetails, string[] conditionalProperties, string[] propertiesToRemove, string combinedProperty)
        {
            foreach (var conditionalProperty in conditionalProperties)
            {
                if (!displayData.Contains(conditionalProperty))
                {
                    return;
                }
            }

            foreach (var propertyToRemove in propertiesToRemove)
            {
                displayData.Remove(propertyToRemove);
            }

            displayData.Add(combinedProperty);
        }

        /// <summary>
        /// Does nothing unless the conditional name is listed. Otherwise it adds the target name
        /// when the value lookup returns a result, or else swaps the conditional name for the
        /// alternative.
        /// </summary>
        private void AddVisibilityToProperty(List<string> displayData, PackagePostpaidModel packageDetails, string propertyNameToView, string alternativePropertyToView, string conditionalPropertyName)
        {
            if (!displayData.Contains(conditionalPropertyName))
            {
                return;
            }

            var propertyToView = PackageDetailsPropertyData.GetPropertyDataByName(propertyNameToView);

            if (GetPropertyValue(propertyToView.PropertyName, packageDetails) != null)
            {
                displayData.Add(propertyNameToView);
            }
            else if (!string.IsNullOrEmpty(alternativePropertyToView))
            {
                displayData.Add(alternativePropertyToView);
                displayData.Remove(conditionalPropertyName);
            }
        }

        /// <summary>
        /// The same rule as the list overload, applied to the configuration's Properties collection
        /// and looking values up on the line-username package.
        /// </summary>
        private void AddVisibilityToProperty(ref PackageGroupConfiguration displayData, PackagePostpaidLineUsernameModel packageDetails, string propertyNameToView, string alternativePropertyToView, string conditionalPropertyName)
        {
            if (!displayData.Properties.Contains(conditionalPropertyName))
            {
                return;
            }

            var propertyToView = PackageDetailsPropertyData.GetPropertyDataByName(propertyNameToView);

            if (GetPropertyValue(propertyToView.PropertyName, packageDetails) != null)
            {
                displayData.Properties.Add(propertyNameToView);
            }
            else if (!string.IsNullOrEmpty(alternativePropertyToView))
            {
                displayData.Properties.Add(alternativePropertyToView);
                displayData.Properties.Remove(conditionalPropertyName);
            }
        }

        /// <summary>
        /// Adds the extra check that the target name is not already listed. When it is already
        /// listed, control falls through to the alternative branch.
        /// </summary>
        private void AddVisibilityToProperty(
            ref PackageGroupConfiguration displayData,
            ProductPackage packageDetails,
            string propertyNameToView,
            string alternativePropertyToView,
            string conditionalPropertyName)
        {
            if (!displayData.Properties.Contains(conditionalPropertyName))
            {
                return;
            }

            var propertyToView = PackageDetailsPropertyData.GetPropertyDataByName(propertyNameToView);

            if (GetPropertyValue(propertyToView.PropertyName, packageDetails) != null && !displayData.Properties.Contains(propertyNameToView))
            {
                displayData.Properties.Add(propertyNameToView);
            }
            else if (!string.IsNullOrEmpty(alternativePropertyToView))
            {
                displayData.Properties.Add(alternativePropertyToView);
                displayData.Properties.Remove(conditionalPropertyName);
            }
        }

        /// <summary>
        /// On a profile change the page does not re-render; the view model takes the user back to
        /// the landing page.
        /// </summary>
        private async void RefreshPageOnProfileChange()
        {
            await viewModelBase.ReturnToLanding();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // These pair with the two subscriptions in OnNavigatedTo. Removing them stops a hidden
            // page from rendering or navigating when events are raised.
            _eventAggregator.GetEvent<PakageComparisonReceivedEvent>().Unsubscribe(RenderPackageDetailsData);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);

            viewModelBase.OnDisappearing();
        }

        /// <summary>
        /// Runs as async void, so callers continue without waiting. The dialog must be dismissed
        /// before the view model navigates back.
        /// </summary>
        private async void ShowErrorDialogAndReturn(PackageComparisonViewModel model)
        {
            await model.ShowDialogAsync(CommonResources.AlertHeaderGeneralError, PackageComparisonResources.Error_NoPackageId, CommonResources.AlertButtonOk);

            await model.GoBack();
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Rendering is driven by PakageComparisonReceivedEvent on the UI thread, not by this
        /// method, so the grid is built only once the view model has the comparison data.
        /// Subscribing before OnAppearing and OnMiberenNavigatedTo ensures an event raised during
        /// those calls is not missed.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // INFO:    We use the PackageComparisonReceivedEvent to signal the RenderPackageDetailsData method to render the data when everything is ready and to avoid possible 'Race Conditions'.

            _eventAggregator.GetEvent<PakageComparisonReceivedEvent>().Subscribe(RenderPackageDetailsData, ThreadOption.UIThread);

            // Profile changes are delivered on the UI thread, as the render event is, so the
            // navigation they start runs there.
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, ThreadOption.UIThread);

            // The cast uses "as", so a different binding context skips the view model calls
            // instead of throwing.
            var dataModel = BindingContext as PackageComparisonViewModel;
            dataModel?.OnAppearing();

            dataModel?.OnMiberenNavigatedTo(parameters);
        }
    }
}
