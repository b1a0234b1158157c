namespace NORVARIO.SelfCare.App.Services
{
    /// <summary>
    /// Platform service for the status bar color.
    /// </summary>
    public interface IBackgroundColor
    {
        /// <summary>
        /// set status bar background color
        /// </summary>
        void SetBackgroundColor(Xamarin.Forms.Color pColor);
    }
}
