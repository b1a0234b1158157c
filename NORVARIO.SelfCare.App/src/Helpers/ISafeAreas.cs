namespace NORVARIO.SelfCare.App.Helpers
{
    /// <summary>
    /// For use in forms applications to get information about system element sizes and also to control them
    /// </summary>
    public interface ISafeAreas
    {
        /// <summary>
        /// Get the four values of insets on each side (left top and right bottom) of the screen
        /// </summary>
        double[] GetSafeAreas();

        /// <summary>
        /// force system to resend value of setSafeAreas();
        /// </summary>
        void RequestApplyInsets();
    }
}
