namespace Bravinor.A1.SelfCare.Model.Options
{
    /// <summary>
    /// Kind of option activated or deactivated.
    /// </summary>
    public enum OptionType
    {
    }
}
