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

        /// <summary>
        /// The id of the widget whose setup button opened the app, handed out once; null when none.
        /// </summary>
        string TakeWidgetSetupId();
    }
}
