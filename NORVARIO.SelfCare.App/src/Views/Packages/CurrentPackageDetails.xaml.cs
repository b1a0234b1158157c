/*
 * Builds the details page for the customer's current package from data already loaded into the
 * view model, choosing a prepaid, postpaid or fixed-line renderer by plan type. Each renderer
 * looks up the package group configuration whose id matches the package's group, falling back to
 * the shared other-packages group. It then edits that configuration's list of property names, maps
 * each name to display metadata, orders the entries by priority and turns each into a view. Values
 * come from the GetPropertyValue overloads, which prefer an HTML characteristic and otherwise read
 * a property of the same name by reflection. The finished layout, name and price are posted to the
 * main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Prism.Events;
using Prism.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Bravinor.A1.SelfCare.Model.App;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.Packages;
using NORVARIO.SelfCare.App.Extensions;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Models;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.Packages;
using NORVARIO.SelfCare.App.ViewModels.Packages;
using NORVARIO.SelfCare.App.Services;

namespace NORVARIO.SelfCare.App.Views.Packages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CurrentPackageDetails : CyvotorBaseContentPage
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPageDialogService _dialogService;
        private readonly ILoggerService _loggerService;
        private readonly bool _euRegulationActive;

        private const string Infinity = "∞";

        /// <summary>
        /// Dependencies are injected; InitializeComponent runs first so the XAML-named elements
        /// used by the renderers (PackageName, PackagePrice, ContentLayout, MainLayout) exist
        /// before they are assigned.
        /// </summary>
        public CurrentPackageDetails(
            IPageDialogService dialogService,
            ILoggerService loggerService,
            IEventAggregator eventAggregator)
        {
            InitializeComponent();
            _dialogService = dialogService;
            _loggerService = loggerService;
            _eventAggregator = eventAggregator;
            // Evaluated once per page instance; a null ApplicationConfig counts as inactive, and
            // only while inactive do the postpaid and fixed renderers consider adding the EU
            // disclaimer property.
            _euRegulationActive = XApp.ApplicationConfig != null && XApp.ApplicationConfig.EuRr42Active;
        }
        
        private void RenderPackageDetailsData()
        {
            // viewModelBase must hold a CurrentPackageDetailsViewModel, otherwise this cast throws
            // InvalidCastException.
            var viewModel = (CurrentPackageDetailsViewModel)viewModelBase;
            switch (viewModel.PackagePlan)
            {
                case Enums.PackagePlan.Postpaid:
                    RenderPostpaidData();
                    break;
                case Enums.PackagePlan.Prepaid:
                    RenderPrepaidData();
                    break;
                case Enums.PackagePlan.PostpaidLineUsername:
                    RenderFixedData();
                    break;
                // An unrecognised plan renders nothing and only stops the progress indicator, so
                // the page keeps whatever it showed before.
                default:
                {
                    viewModel.ShowProgress = false;
                    break;
                }
            }
        }
        
        /// <summary>
        /// Renders a prepaid package from PrepaidPackageDetails, reading values from its
        /// PackageData object directly. Unlike the postpaid and fixed renderers, it has no premium
        /// short-cut and no EU disclaimer handling.
        /// </summary>
        private void RenderPrepaidData()
        {
            _loggerService.Trace("PageAction", "[Page:CurrentPackageDetails] RenderPrepaidData");
            var viewModel = (CurrentPackageDetailsViewModel)viewModelBase;
            var packageDetails = viewModel.PrepaidPackageDetails;
            // Missing details end the render silently: the spinner stops and MainLayout keeps its
            // current visibility.
            if (packageDetails == null)
            {
                viewModel.ShowProgress = false;
                return;
            }

            var contentLayout = new StackLayout { Spacing = 0 };

            // Group ids are compared ignoring case, so a configuration id "Voice" matches a
            // package group "VOICE".
            var displayData = packageDetails.PackageGroupConfigurationList
                .Where(data =>
                    string.Equals(data.PackageGroupId, packageDetails.PackageData.GroupId,
                        StringComparison.CurrentCultureIgnoreCase)).ToList();

            // With no configuration for the package's own group, the package itself is relabelled
            // into the other-packages group and the lookup is repeated. The relabelling persists
            // on the view model's data, so later renders and the log line below see the fallback
            // id.
            if (!displayData.Any())
            {
                packageDetails.PackageData.GroupName = HelperFunctions.OtherPackagesGroup;
                packageDetails.PackageData.GroupId = HelperFunctions.OtherPackagesGroup;
                displayData = packageDetails.PackageGroupConfigurationList
                    .Where(data =>
                        string.Equals(data.PackageGroupId, packageDetails.PackageData.GroupId,
                            StringComparison.CurrentCultureIgnoreCase)).ToList();
            }

            // Reached only when neither the package's group nor the fallback group has a
            // configuration; the error dialog helper takes over and no layout is built.
            if (!displayData.Any())
            {
                _loggerService.Trace("MissingPlanConfiguration", $"No configuration data for plan {packageDetails.PackageData.GroupId}");
                ShowErrorDialogAndReturn(viewModel);
                return;
            }

            // If several configurations share the id, the first one wins. Its Properties list is
            // edited in place, so additions made here remain on the configuration object for later
            // renders.
            var packageGroupConfiguration = displayData.First();
            // The Contains check keeps a repeated render from adding ShowReferenceDesc twice.
            if (!packageGroupConfiguration.Properties.Contains("ShowReferenceDesc"))
            {
                packageGroupConfiguration.Properties.Add("ShowReferenceDesc");
            }

            var propertyList = new List<PackageProperties>();

            foreach (var propertyName in packageGroupConfiguration.Properties)
            {
                // Property names with no metadata entry are dropped, so unknown names in the
                // configuration produce no row.
                var propertyData = PackageDetailsPropertyData.GetPropertyDataByName(propertyName);

                if (propertyData == null)
                    continue;

                propertyList.Add(new PackageProperties
                {
                    Name = propertyName,
                    Priority = propertyData.Priority,
                    PropertyData = propertyData
                });
            }

            // Ascending priority decides row order; List.Sort is not stable, so entries with equal
            // Priority have no guaranteed relative order.
            propertyList.Sort((p1, p2) => p1.Priority.CompareTo(p2.Priority));

            foreach (var packageProperty in propertyList)
            {
                var propertyData = packageProperty.PropertyData;
                if (propertyData == null)
                    continue;

                // Properties flagged CustomHandling build their own view from the whole
                // PackageData; all others get a generic row from the value that GetPropertyValue
                // resolves by property name. A null view adds no row.
                var dataView = propertyData.CustomHandling
                    ? HandleCustomPropertyData(propertyData, packageDetails.PackageData)
                    : AddPropertyData(propertyData, GetPropertyValue(propertyData.PropertyName, packageDetails.PackageData));

                if (dataView != null)
                {
                    contentLayout.Children.Add(dataView);
                }
            }
            
            // When the price cannot be resolved, GetPropertyValue returns an empty model, so a
            // missing BundlePrice property or a null value ends up shown as "/".
            var bundlePriceModel = GetPropertyValue("BundlePrice", packageDetails.PackageData);
            if (string.IsNullOrEmpty(bundlePriceModel.Value))
                bundlePriceModel.Value = "/";

            // Views are assigned on the UI thread; ContentLayout is cleared first so a repeated
            // render replaces the previous rows rather than appending to them.
            Device.BeginInvokeOnMainThread(() =>
            {
                PackageName.Text = packageDetails.PackageData.Name;

                PackagePrice.Text = bundlePriceModel.Value;
                PackagePrice.TextType = bundlePriceModel.TextType;
                PriceLabel.Text = CurrentPackageDetailsResources.BundlePrice;

                ContentLayout.Children.Clear();
                ContentLayout.Children.Add(contentLayout);
                MainLayout.IsVisible = true;
            });
            // Runs right after the UI work is queued, so the progress indicator may stop slightly
            // before the new content appears.
            viewModel.ShowProgress = false;
        }
        
        /// <summary>
        /// Renders a postpaid package from PackageDetails. It follows the same lookup, ordering and
        /// row-building steps as the prepaid path, but first rewrites the property list with merges
        /// and an optional EU disclaimer.
        /// </summary>
        private void RenderPostpaidData() 
        {
            _loggerService.Trace("PageAction", "[Page:CurrentPackageDetails] RenderPostpaidData");
            var viewModel = (CurrentPackageDetailsViewModel)viewModelBase;
            var packageDetails = viewModel.PackageDetails;
            // Both PackageData and the configuration list are required; if either is null, only
            // the spinner is stopped.
            if (packageDetails?.PackageData == null || packageDetails.PackageGroupConfigurationList == null)
            {
                viewModel.ShowProgress = false;
                return;
            }

            // A premium package group (exact, case-sensitive match) builds no rows here: the view
            // model is flagged IsPremium and rendering stops.
            if (packageDetails.PackageData.PackageGroupId != null && packageDetails.PackageData.PackageGroupId == CommonResources.PremiumPackageGroup)
            {
                viewModel.IsPremium = true;
                viewModel.ShowProgress = false;
                return;
            }

            var contentLayout = new StackLayout { Spacing = 0 };

            var displayData = packageDetails.PackageGroupConfigurationList
                .Where(data =>
                    string.Equals(data.PackageGroupId, packageDetails.PackageData.PackageGroupId,
                        StringComparison.CurrentCultureIgnoreCase)).ToList();

            // Same fallback as the prepaid path, but it rewrites the Group and PackageGroupId
            // fields used by postpaid data.
            if (!displayData.Any())
            {
                packageDetails.PackageData.Group = HelperFunctions.OtherPackagesGroup;
                packageDetails.PackageData.PackageGroupId = HelperFunctions.OtherPackagesGroup;
                displayData = packageDetails.PackageGroupConfigurationList
                    .Where(data =>
                        string.Equals(data.PackageGroupId, packageDetails.PackageData.PackageGroupId,
                            StringComparison.CurrentCultureIgnoreCase)).ToList();
            }

            if (!displayData.Any())
            {
                _loggerService.Trace("MissingPlanConfiguration", $"No configuration data for plan {packageDetails.PackageData.PackageGroupId}");
                ShowErrorDialogAndReturn(viewModel);
                return;
            }

            var packageGroupConfiguration = displayData.First();

            // When a combined minutes/SMS/MMS value exists and both separate rows are configured,
            // they are replaced by one combined row. An empty combined value leaves the two
            // separate rows in place.
            if (packageGroupConfiguration.Properties.Contains("ShowTariffFreeMessages") && 
                packageGroupConfiguration.Properties.Contains("ShowTariffFreeMinutes") &&
                !string.IsNullOrEmpty(packageDetails.PackageData.FreeMinutesSMSandMMS))
            {
                packageGroupConfiguration.Properties.Add("ShowFreeMinutesSMSandMMS");
                packageGroupConfiguration.Properties.Remove("ShowTariffFreeMessages");
                packageGroupConfiguration.Properties.Remove("ShowTariffFreeMinutes");
            }

            // ShowMoreInfo is always part of the postpaid list, added once even across repeated
            // renders.
            if (!packageGroupConfiguration.Properties.Contains("ShowMoreInfo"))
            {
                packageGroupConfiguration.Properties.Add("ShowMoreInfo");
            }
            
            // Folds ShowTariffFreeData and ShowDataFreeAllowanceEU into one merged row when
            // ShowTariffFreeData is configured. On a second render ShowTariffFreeData is already
            // gone, so the merge does nothing then.
            MergeProperties(ref packageGroupConfiguration, packageDetails, new string[] { "ShowTariffFreeData"},
                new string[] { "ShowTariffFreeData", "ShowDataFreeAllowanceEU" }, "ShowTariffFreeDataAndAllowanceEUMerged");

            // This check runs after the merges, so it sees the rewritten names: for example,
            // ShowFreeMinutesSMSandMMS can trigger it, while ShowDataFreeAllowanceEU only counts
            // when the data merge did not remove it. An existing ShowEUDisclaimer entry is never
            // duplicated.
            if (!_euRegulationActive && !packageGroupConfiguration.Properties.Contains("ShowEUDisclaimer"))
            {
                if (packageGroupConfiguration.Properties.Contains("ShowFreeMinutesSMSandMMS")
                    || packageGroupConfiguration.Properties.Contains("ShowDataFreeAllowanceEU") 
                    || packageGroupConfiguration.Properties.Contains("ShowTariffFreeMessages")
                    || packageGroupConfiguration.Properties.Contains("ShowTariffFreeMinutes") 
                    || packageGroupConfiguration.Properties.Contains("ShowTariffFreeDataAndFreeAllowanceEU")
                    || packageGroupConfiguration.Properties.Contains("ShowFreeUnitsOutsideEU"))
                {
                    packageGroupConfiguration.Properties.Add("ShowEUDisclaimer");
                }
            }

            var propertyList = new List<PackageProperties>();
            foreach (var propertyName in packageGroupConfiguration.Properties)
            {
                var propertyData = PackageDetailsPropertyData.GetPropertyDataByName(propertyName);

                if (propertyData == null)
                    continue;

                propertyList.Add(new PackageProperties
                {
                    Name = propertyName,
                    Priority = propertyData.Priority,
                    PropertyData = propertyData
                });
            }

            propertyList.Sort((p1, p2) => p1.Priority.CompareTo(p2.Priority));

            foreach (var packageProperty in propertyList)
            {
                var propertyData = packageProperty.PropertyData;

                if (propertyData == null)
                    continue;

                // The details object is passed whole here, so the PostpaidPackageDetails overload
                // of GetPropertyValue is used, with HTML characteristics taken from PackageData.
                var dataView = propertyData.CustomHandling
                    ? HandleCustomPropertyData(propertyData, packageDetails)
                    : AddPropertyData(propertyData, GetPropertyValue(propertyData.PropertyName, packageDetails));

                if (dataView != null)
                {
                    contentLayout.Children.Add(dataView);
                }
            }

            // The header price comes from the Price property, with an HTML characteristic named
            // PriceHtml taking precedence. It is not given a "/" placeholder when empty.
            var packagePriceModel = GetPropertyValue("Price", packageDetails);
            Device.BeginInvokeOnMainThread(() =>
            {
                PackageName.Text = packageDetails.PackageData.Name;

                PackagePrice.Text = packagePriceModel.Value;
                PackagePrice.TextType = packagePriceModel.TextType;

                ContentLayout.Children.Clear();
                ContentLayout.Children.Add(contentLayout);
                MainLayout.IsVisible = true;
            });
            viewModel.ShowProgress = false;
        }

        /// <summary>
        /// Replaces a group of property names with one combined name, but only if every name in
        /// conditionalProperties is present. Otherwise the list is left unchanged. Example:
        /// [ShowTariffFreeData, ShowDataFreeAllowanceEU, ShowPrice] becomes [ShowPrice,
        /// ShowTariffFreeDataAndAllowanceEUMerged]. The list is edited in place on the
        /// configuration object.
        /// </summary>
        private void MergeProperties(ref PackageGroupConfiguration displayData, PostpaidPackageDetails packageDetails, string[] conditionalProperties, string[] propertiesToRemove, string combinedProperty)
        {
            foreach (var prop in conditionalProperties)
            {
                if (!displayData.Properties.Contains(prop))
                    return;
            }

            foreach (var prop in propertiesToRemove)
            {
                // Names in propertiesToRemove that are absent are simply skipped by Remove.
                displayData.Properties.Remove(prop);
            }

            displayData.Properties.Add(combinedProperty);
        }

        /// <summary>
        /// Renders a fixed-line (PostpaidLineUsername) package from FixedPackageDetails. The steps
        /// match the postpaid path, including the premium short-cut and the EU disclaimer, but
        /// without the minutes/SMS and data merges.
        /// </summary>
        private void RenderFixedData()
        {
            _loggerService.Trace("PageAction", "[Page:CurrentPackageDetails] RenderFixedData");
            var viewModel = (CurrentPackageDetailsViewModel)viewModelBase;
            var packageDetails = viewModel.FixedPackageDetails;
            
            // PackageData and the configuration list must both be present; otherwise only the
            // spinner is stopped.
            if (packageDetails?.PackageData == null || packageDetails.PackageGroupConfigurationList == null)
            {
                viewModel.ShowProgress = false;
                return;
            }
           
            if (packageDetails.PackageData.PackageGroupId != null && packageDetails.PackageData.PackageGroupId == CommonResources.PremiumPackageGroup)
            {
                viewModel.IsPremium = true;
                viewModel.ShowProgress = false;
                return;
            }
            
            var contentLayout = new StackLayout { Spacing = 0 };

            var displayData = packageDetails.PackageGroupConfigurationList
                .Where(data =>
                    string.Equals(data.PackageGroupId, packageDetails.PackageData.PackageGroupId,
                        StringComparison.CurrentCultureIgnoreCase)).ToList();

            // Same fallback into the other-packages group, relabelling the fixed package's Group
            // and PackageGroupId.
            if (!displayData.Any())
            {
                packageDetails.PackageData.Group = HelperFunctions.OtherPackagesGroup;
                packageDetails.PackageData.PackageGroupId = HelperFunctions.OtherPackagesGroup;
                displayData = packageDetails.PackageGroupConfigurationList
                    .Where(data =>
                        string.Equals(data.PackageGroupId, packageDetails.PackageData.PackageGroupId,
                            StringComparison.CurrentCultureIgnoreCase)).ToList();
            }

            if (!displayData.Any())
            {
                _loggerService.Trace("MissingPlanConfiguration", $"No configuration data for plan {packageDetails.PackageData.PackageGroupId}");
                ShowErrorDialogAndReturn(viewModel);
                return;
            }

            var packageGroupConfiguration = displayData.First();
            
            if (!packageGroupConfiguration.Properties.Contains("ShowMoreInfo"))
            {
                packageGroupConfiguration.Properties.Add("ShowMoreInfo");
            }

            // The same disclaimer rule as for postpaid, applied to the unmerged names this path
            // keeps.
            if (!_euRegulationActive && !packageGroupConfiguration.Properties.Contains("ShowEUDisclaimer"))
            {
                if (packageGroupConfiguration.Properties.Contains("ShowFreeMinutesSMSandMMS")
                    || packageGroupConfiguration.Properties.Contains("ShowDataFreeAllowanceEU") 
                    || packageGroupConfiguration.Properties.Contains("ShowTariffFreeMessages")
                    || packageGroupConfiguration.Properties.Contains("ShowTariffFreeMinutes") 
                    || packageGroupConfiguration.Properties.Contains("ShowTariffFreeDataAndFreeAllowanceEU")
                    || packageGroupConfiguration.Properties.Contains("ShowFreeUnitsOutsideEU"))
                {
                    packageGroupConfiguration.Properties.Add("ShowEUDisclaimer");
                }
            }

            var propertyList = new List<PackageProperties>();

            foreach (var propertyName in packageGroupConfiguration.Properties)
            {
                var propertyData = PackageDetailsPropertyData.GetPropertyDataByName(propertyName);

                if (propertyData == null)
                    continue;

                propertyList.Add(new PackageProperties
                {
                    Name = propertyName,
                    Priority = propertyData.Priority,
                    PropertyData = propertyData
                });
            }

            propertyList.Sort((p1, p2) => p1.Priority.CompareTo(p2.Priority));

            foreach (var packageProperty in propertyList)
            {
                var propertyData = packageProperty.PropertyData;

                if (propertyData == null)
                    continue;

                // Custom rows receive the whole details object; generic rows resolve their value
                // through the GetPropertyValue overload for the fixed details type.
                View dataView;
                if(propertyData.CustomHandling){
                     dataView = HandleCustomPropertyData(propertyData, packageDetails);
                }
                else{
                    var propertyModel = GetPropertyValue(propertyData.PropertyName, packageDetails); 
                    dataView = AddPropertyData(propertyData, propertyModel); 
                }

                if (dataView != null)
                {
                    contentLayout.Children.Add(dataView);
                }
            }

            // The actual monthly fee is shown when it is non-null; otherwise the regular
            // MonthlyFee is used. Either may still come back as an empty model if it cannot be
            // read.
            var packagePriceModel = packageDetails.PackageData.MonthlyFeeActual != null
                ? GetPropertyValue("MonthlyFeeActual", packageDetails)
                : GetPropertyValue("MonthlyFee", packageDetails);

            Device.BeginInvokeOnMainThread(() =>
            {
                PackageName.Text = packageDetails.PackageData.Name;

                PackagePrice.Text = packagePriceModel.Value;
                PackagePrice.TextType = packagePriceModel.TextType;

                ContentLayout.Children.Clear();
                ContentLayout.Children.Add(contentLayout);
                MainLayout.IsVisible = true;
            });
            viewModel.ShowProgress = false;

        }
        
        /// <summary>
        /// Resolves a display value for a postpaid property. The lookup name is propertyName plus
        /// "Html", compared in upper case, so "Price" matches a characteristic named "PriceHtml" or
        /// "PRICEHTML", and that content is returned as HTML. Otherwise the PackagePostpaidModel
        /// property of the same name is read by reflection and converted to a string.
        /// </summary>
        private static PropertyModel GetPropertyValue(string propertyName, PostpaidPackageDetails packageDetails)
        {
            try
            {
                var htmlCharacteristics = packageDetails.PackageData.HtmlCharacteristics;
                var htmlPropertyName = $"{propertyName}Html".ToUpper();

                if (htmlCharacteristics != null && htmlCharacteristics.Any(x => x.Name.ToUpper() == htmlPropertyName))
                {
                    return new PropertyModel
                    {
                        Value = htmlCharacteristics.FirstOrDefault(x => x.Name.ToUpper() == htmlPropertyName)?.Content,
                        TextType = TextType.Html
                    };
                }

                // No such property (a null PropertyInfo) or a null property value throws here; the
                // catch turns that into an empty model instead of failing the render.
                return new PropertyModel
                {
                    Value = typeof(Bravinor.A1.SelfCare.Model.Packages.PackagePostpaidModel).GetRuntimeProperty(propertyName).GetValue(packageDetails.PackageData).ToString()
                };
            }
            catch
            {
                // Any exception, including one from a characteristic with a null Name, yields a
                // PropertyModel with nothing set, and callers treat it as a missing value.
                return new PropertyModel();
            }
        }

        /// <summary>
        /// The same two-step lookup as the postpaid overload, reading from
        /// PackagePostpaidLineUsernameModel for fixed-line packages.
        /// </summary>
        private static PropertyModel GetPropertyValue(string propertyName, LineUsernamePackageDetails packageDetails)
        {
            try
            {
                var htmlCharacteristics = packageDetails.PackageData.HtmlCharacteristics;
                var htmlPropertyName = $"{propertyName}Html".ToUpper();

                if (htmlCharacteristics != null && htmlCharacteristics.Any(x => x.Name.ToUpper() == htmlPropertyName))
                {
                    return new PropertyModel
                    {
                        Value = htmlCharacteristics.FirstOrDefault(x => x.Name.ToUpper() == htmlPropertyName)?.Content,
                        TextType = TextType.Html
                    };
                }

                return new PropertyModel
                {
                    Value = typeof(Bravinor.A1.SelfCare.Model.Packages.PackagePostpaidLineUsernameModel).GetRuntimeProperty(propertyName).GetValue(packageDetails.PackageData).ToString()
                };
            }
            catch
            {
                return new PropertyModel();
            }
        }

        /// <summary>
        /// The prepaid variant works on the package object itself, both for its HtmlCharacteristics
        /// and for the reflected ProductPackage property. It also writes each lookup and each
        /// failure to the console.
        /// </summary>
        private static PropertyModel GetPropertyValue(string propertyName, ProductPackage packageDetails)
        {
            Console.WriteLine("**** evaluating " + propertyName);
            try
            {
                var htmlCharacteristics = packageDetails.HtmlCharacteristics;
                var htmlPropertyName = $"{propertyName}Html".ToUpper();

                if (htmlCharacteristics != null && htmlCharacteristics.Any(x => x.Name.ToUpper() == htmlPropertyName))
                {
                    return new PropertyModel
                    {
                        Value = htmlCharacteristics.FirstOrDefault(x => x.Name.ToUpper() == htmlPropertyName)?.Content,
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
                Console.WriteLine("**** evaluation failed!"); 
                return new PropertyModel();
            }
        }
    }
}
