namespace NORVARIO.SelfCare.App.Services
{
    /// <summary>
    /// The app's colour theme. Default loads the light resources.
    /// </summary>
    public enum Theme
    {
        Default,
        Light,
        Dark
    }
}
