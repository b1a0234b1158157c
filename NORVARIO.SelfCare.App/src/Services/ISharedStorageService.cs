namespace NORVARIO.SelfCare.App.Services
{
    /// <summary>
    /// Storage the app shares with its home-screen widgets (server address, credentials of the
    /// last login). Implemented by the platform project.
    /// </summary>
    public interface ISharedStorageService
    {
        /// <summary>
        /// Stores data under key, replacing what was there.
        /// </summary>
        void SaveToSharedStorage(string key, string data);

        /// <summary>
        /// The value stored under key, or null.
        /// </summary>
        string GetStringValue(string key);
    }
}
