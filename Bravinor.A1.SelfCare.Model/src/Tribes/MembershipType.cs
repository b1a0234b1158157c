/*
 * Lists three membership states: Member is 0, Request 1 and Invitation 2.
 */
namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public enum MembershipType
    {
        Member, Request, Invitation
    }
}
