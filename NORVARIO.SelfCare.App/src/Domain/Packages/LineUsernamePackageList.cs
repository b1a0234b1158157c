/*
 * Carries several line-username postpaid packages alongside a single list of package group
 * configurations.
 */
using System.Collections.Generic;
using Bravinor.A1.SelfCare.Model.App;
using Bravinor.A1.SelfCare.Model.Packages;

namespace NORVARIO.SelfCare.App.Domain.Packages
{
    public class LineUsernamePackageList
    {
        public List<PackagePostpaidLineUsernameModel> PackageList { get; set; }
        public List<PackageGroupConfiguration> PackageGroupConfigurationList { get; set; }
    }
}
