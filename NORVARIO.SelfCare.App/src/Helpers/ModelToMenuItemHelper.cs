/*
 * Maps view-model class names to MenuItemEnum values as a fixed lookup table. Detail and
 * confirmation screens map to the section they sit under, so OptionDetailsViewModel and
 * OptionChangeConfirmViewModel both resolve to Options.
 */
using NORVARIO.SelfCare.App.Enums;
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Helpers
{
    public static class ModelToMenuItemHelper
    {
        /// <summary>
        /// Names are plain strings with no compile-time link to the classes, so renaming a view
        /// model needs the same change here. Each name appears once. Readonly fixes only the
        /// reference, so rows can still be added or removed at runtime.
        /// </summary>
        public static readonly List<ModelToMenuProperty> Data = 
            new List<ModelToMenuProperty>()
            {
                new ModelToMenuProperty() {ModelName = "LandingViewModel", MenuItem = MenuItemEnum.QuickView},
                new ModelToMenuProperty() {ModelName = "PackagesPageViewModel", MenuItem = MenuItemEnum.Packages},
                new ModelToMenuProperty() {ModelName = "OptionsViewModel", MenuItem = MenuItemEnum.Options},
                new ModelToMenuProperty() {ModelName = "OptionDetailsViewModel", MenuItem = MenuItemEnum.Options},
                new ModelToMenuProperty() {ModelName = "OptionChangeConfirmViewModel", MenuItem = MenuItemEnum.Options},
                new ModelToMenuProperty() {ModelName = "CurrentPackageDetailsViewModel", MenuItem = MenuItemEnum.Packages},
                new ModelToMenuProperty() {ModelName = "PackageComparisonViewModel", MenuItem = MenuItemEnum.Packages},
                new ModelToMenuProperty() {ModelName = "PreferencesViewModel", MenuItem = MenuItemEnum.Preferences},
                new ModelToMenuProperty() {ModelName = "ChangePasswordViewModel", MenuItem = MenuItemEnum.Preferences},
                new ModelToMenuProperty() {ModelName = "PackageChangeConfirmViewModel", MenuItem = MenuItemEnum.Packages},
                new ModelToMenuProperty() {ModelName = "PackageChangeFinishViewModel", MenuItem = MenuItemEnum.Packages}
            };
                             
        /// <summary>
        /// One table row: a view-model name and its menu item, held as public fields.
        /// </summary>
        public class ModelToMenuProperty
        {
            public string ModelName;
            public MenuItemEnum MenuItem;
        }
    }
}
