using System;

namespace Bravinor.A1.SelfCare.Model.CustomerInformation
{
    /// <summary>
    /// A customer setting, from GET Customer/settings.
    /// </summary>
    public class UserSettings
    {
        /// <summary>
        /// Value of a date setting.
        /// </summary>
        public DateTime? DateValue { get; set; }
    }
}
