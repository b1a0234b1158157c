using System;

namespace Bravinor.A1.SelfCare.Model.CustomerInformation
{
    /// <summary>
    /// Details of the phone bought with a line.
    /// </summary>
    public class PhoneInformation
    {
        /// <summary>
        /// End of the contract binding, when there is one.
        /// </summary>
        public DateTime? BindingExpiration { get; set; }
    }
}
