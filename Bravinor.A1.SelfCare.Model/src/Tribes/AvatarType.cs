namespace Bravinor.A1.SelfCare.Model.Tribes
{
    /// <summary>
    /// Kind of avatar.
    /// </summary>
    public enum AvatarType
    {
    }
}
