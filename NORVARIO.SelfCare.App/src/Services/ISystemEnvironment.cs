using System.Threading.Tasks;

namespace NORVARIO.SelfCare.App.Services
{
    /// <summary>
    /// The device's appearance settings and the app's process. Implemented by the platform
    /// project.
    /// </summary>
    public interface ISystemEnvironment
    {
        /// <summary>
        /// The theme the system currently uses.
        /// </summary>
        Task<Theme> GetSystemTheme();

        /// <summary>
        /// Ends the app's process.
        /// </summary>
        void KillApp();

        /// <summary>
        /// Applies the night mode and rebuilds the screen.
        /// </summary>
        void SetNightMode(NightMode nightMode);
    }
}
