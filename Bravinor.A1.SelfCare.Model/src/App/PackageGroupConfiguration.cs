using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.App
{
    /// <summary>
    /// Display configuration of a package group, from GET App/PostpaidPlansConfiguration.
    /// </summary>
    public class PackageGroupConfiguration
    {
        /// <summary>
        /// Id of the package group.
        /// </summary>
        public string PackageGroupId { get; set; }

        /// <summary>
        /// Name of the package group, as shown over its packages.
        /// </summary>
        public string PackageGroupName { get; set; }

        /// <summary>
        /// Names of the package properties shown for the group.
        /// </summary>
        public List<string> Properties { get; set; }
    }
}
