namespace Bravinor.A1.SelfCare.Model.Auth
{
    /// <summary>
    /// Kind of user account. Several names are used for the same kind; they share its value.
    /// </summary>
    public enum UserType
    {
        Default,
        User,
        BasicUser,
        Prepaid,

        /// <summary>
        /// A private (residential) customer.
        /// </summary>
        Residential,

        /// <summary>
        /// A business customer.
        /// </summary>
        Business,
        Administrator,
        Limited_Administrator,
        Owner,
        Landline,
        CableUser,
        Mobile,
        Registered,
        Vt,

        /// <summary>
        /// Same as Administrator.
        /// </summary>
        Admin = Administrator,

        /// <summary>
        /// Same as Business.
        /// </summary>
        BusinessUser = Business,

        /// <summary>
        /// Same as Business.
        /// </summary>
        BusinessCustomer = Business,

        /// <summary>
        /// Same as Residential.
        /// </summary>
        Private = Residential
    }
}
