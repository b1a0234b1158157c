namespace Bravinor.A1.SelfCare.Model.CallSettings
{
    /// <summary>
    /// When a call is forwarded (CallForwarding).
    /// </summary>
    public enum CallForwardingOption
    {
    }
}
