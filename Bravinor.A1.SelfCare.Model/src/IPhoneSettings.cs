namespace Bravinor.A1.SelfCare.Model
{
    /// <summary>
    /// A phone setting as the call-settings and limitations routes return it.
    /// </summary>
    public interface IPhoneSettings
    {
    }
}
