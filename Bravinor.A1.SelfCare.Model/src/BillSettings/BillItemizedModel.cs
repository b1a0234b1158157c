/*
 * Whether the bill is itemized, whether that can change, and the disclaimer shown with it.
 */
using Bravinor.A1.SelfCare.Model;

namespace Bravinor.A1.SelfCare.Model.BillSettings
{
    public class BillItemizedModel
    {
        public bool IsBillItemized { get; set; }

        public string Disclaimer { get; set; }

        public bool IsChangePossible { get; set; }
    }
}
