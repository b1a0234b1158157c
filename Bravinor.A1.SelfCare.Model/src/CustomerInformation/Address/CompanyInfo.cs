namespace Bravinor.A1.SelfCare.Model.CustomerInformation
{
    /// <summary>
    /// The company an address belongs to.
    /// </summary>
    public class CompanyInfo
    {
        /// <summary>
        /// Name of the company.
        /// </summary>
        public string CompanyName { get; set; }
    }
}
