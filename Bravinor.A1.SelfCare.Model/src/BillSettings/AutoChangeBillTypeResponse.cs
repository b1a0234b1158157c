/*
 * Reports whether an automatic bill type change took place.
 */
namespace Bravinor.A1.SelfCare.Model.BillSettings
{
    public class AutoChangeBillTypeResponse
    {
        public bool BillTypeChanged { get; set; }
    }
}
