namespace Bravinor.A1.SelfCare.Model.CustomerInformation
{
    /// <summary>
    /// The private person an address belongs to.
    /// </summary>
    public class PrivateInfo
    {
        /// <summary>
        /// First name.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Last name.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gender code, e.g. "IF" for female.
        /// </summary>
        public string Gender { get; set; }
    }
}
