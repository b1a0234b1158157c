namespace NORVARIO.SelfCare.App.Services
{
    /// <summary>
    /// For use in forms applications to get information about screen
    /// </summary>
    public interface IFontScale
    {
        /// <summary>
        /// GET font scale of system
        /// </summary>
        float GetSystemFontScale();
    }
}
