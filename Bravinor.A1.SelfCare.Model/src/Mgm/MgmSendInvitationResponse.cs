namespace Bravinor.A1.SelfCare.Model.Mgm
{
    /// <summary>
    /// Answer of POST Mgm/SendInvitation.
    /// </summary>
    public class MgmSendInvitationResponse
    {
    }
}
