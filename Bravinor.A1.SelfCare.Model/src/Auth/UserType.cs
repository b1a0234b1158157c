namespace Bravinor.A1.SelfCare.Model.Auth
{
    /// <summary>
    /// Kind of user account. Several names are used for the same kind; they share its value.
    /// </summary>
    public enum UserType
    {
        Default,
        User,

        /// <summary>
        /// Same as Default.
        /// </summary>
        BasicUser = Default,

        Prepaid = 2,

        /// <summary>
        /// A private (residential) customer; same as User.
        /// </summary>
        Residential = User,

        /// <summary>
        /// A business customer; same as Default.
        /// </summary>
        Business = Default,

        /// <summary>
        /// Same as User.
        /// </summary>
        Administrator = User,

        /// <summary>
        /// Same as Default.
        /// </summary>
        Limited_Administrator = Default,

        /// <summary>
        /// Same as Limited_Administrator.
        /// </summary>
        Owner = Limited_Administrator,

        /// <summary>
        /// Same as User.
        /// </summary>
        Landline = User,

        /// <summary>
        /// Same as User.
        /// </summary>
        CableUser = User,

        /// <summary>
        /// Same as User.
        /// </summary>
        Mobile = User,

        /// <summary>
        /// Same as User.
        /// </summary>
        Registered = User,

        /// <summary>
        /// Same as User.
        /// </summary>
        Vt = User,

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
        /// Same as Prepaid.
        /// </summary>
        Private = Prepaid
    }
}
