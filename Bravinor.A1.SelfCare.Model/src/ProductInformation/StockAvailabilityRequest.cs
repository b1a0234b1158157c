/*
 * Request to check stock for a material code and an item count, with an error constant for an
 * invalid code.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.ProductInformation
{
    public class StockAvailabilityRequest
    {
        public const string InvalidMaterialCode = "InvalidMaterialCode";
        public string MaterialCode { get; set; }
        public int NumberOfItems { get; set; }

        /// <summary>
        /// Logs both fields; no base text is added, because the class declares no base request.
        /// </summary>
        public override string ToString()
        {
            string s = $"MaterialCode: {MaterialCode}, NumberOfItems: {NumberOfItems}";
            return s;
        }
    }
}
