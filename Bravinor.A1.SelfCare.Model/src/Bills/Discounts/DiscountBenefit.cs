using System;
namespace Bravinor.A1.SelfCare.Model.Bills.Discounts
{
    /// <summary>
    /// Amount may be money or a percentage, so check AmountType before using it. FormatedAmount is
    /// display text.
    /// </summary>
    public class DiscountBenefit
    {
        public string DiscountType { get; set; }                // Vrsta popusta, mozni string: OPC, PaketOPC, PaketUskladiOpc, PaketPostpaid
        public string DiscountGroupName { get; set; }           // Naziv diskontne skupine pripadajoce posameznemu popustu
        /// <summary>
        /// Not nullable, so a missing value deserializes as DateTime.MinValue.
        /// </summary>
        public DateTime EndDate { get; set; }                   // Datum do kdaj velja popust (ASAP )
        public double Amount { get; set; }                      // Znesek popusta (npr. 40.10 lahko je tudi v %)
        public DiscountBenefitAmountType AmountType { get; set; } // Enumeracija vrste zneska (datum, boolean, ...)
        public string FormatedAmount { get; set; }              // Oblikovan znesek popusta (npr. -41,28 €)
    }
}
