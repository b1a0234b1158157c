namespace NORVARIO.SelfCare.App.Services
{
    /// <summary>
    /// Tells the home-screen widgets to refresh. Implemented by the platform project.
    /// </summary>
    public interface INotifyWidget
    {
        /// <summary>
        /// Asks every widget of the app to update.
        /// </summary>
        void NotifyWidgetToUpdate();
    }
}
