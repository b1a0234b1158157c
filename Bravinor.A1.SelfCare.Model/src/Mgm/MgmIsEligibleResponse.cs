namespace Bravinor.A1.SelfCare.Model.Mgm
{
    /// <summary>
    /// Answer of GET Mgm/IsEligible.
    /// </summary>
    public class MgmIsEligibleResponse
    {
    }
}
