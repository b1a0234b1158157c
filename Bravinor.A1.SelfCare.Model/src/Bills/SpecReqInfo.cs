/*
 * Request that carries the UnmaskedSpec flag on top of RequestBase.
 */
namespace Bravinor.A1.SelfCare.Model.Bills
{
    public class SpecReqInfo : RequestBase
    {
        public bool UnmaskedSpec { get; set; }
    }
}
