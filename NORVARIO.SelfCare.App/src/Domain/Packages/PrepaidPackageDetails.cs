/*
 * Pairs one prepaid product package with package group configurations; the package is held in a
 * public field rather than a property.
 */
using System.Collections.Generic;
using Bravinor.A1.SelfCare.Model.App;

namespace NORVARIO.SelfCare.App.Domain.Packages
{
    public class PrepaidPackageDetails
    {
        public ProductPackage PackageData;
        public List<PackageGroupConfiguration> PackageGroupConfigurationList { get; set; }
    }
}
