namespace NORVARIO.SelfCare.App.Services
{
    /// <summary>
    /// The night mode the user picked. Stored as an int, so the values must not be renumbered.
    /// Off, On and FollowSystem are the platform's names for Light, Dark and System.
    /// </summary>
    public enum NightMode
    {
        Light = 0,
        Dark = 1,
        System = 2,
        Auto = 3,
        Off = Light,
        On = Dark,
        FollowSystem = System
    }
}
