using Prism.Navigation;

namespace NORVARIO.SelfCare.App.Helpers
{
    /// <summary>
    /// Reads the flags that the login page hands to the password change page; each flag is a
    /// navigation parameter named after its method.
    /// </summary>
    public static class IParametersExtension
    {
        /// <summary>
        /// The password must be changed (e.g. a temporary password).
        /// </summary>
        public static bool RequiredPasswordChange(this INavigationParameters parameters)
        {
            return parameters != null && parameters.ContainsKey(nameof(RequiredPasswordChange));
        }

        /// <summary>
        /// The password must be changed because it is weak.
        /// </summary>
        public static bool RequiredWeakPasswordChange(this INavigationParameters parameters)
        {
            return parameters != null && parameters.ContainsKey(nameof(RequiredWeakPasswordChange));
        }
    }
}
