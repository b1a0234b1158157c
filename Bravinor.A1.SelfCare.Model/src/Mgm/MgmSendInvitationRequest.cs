namespace Bravinor.A1.SelfCare.Model.Mgm
{
    /// <summary>
    /// Body of POST Mgm/SendInvitation.
    /// </summary>
    public class MgmSendInvitationRequest
    {
    }
}
