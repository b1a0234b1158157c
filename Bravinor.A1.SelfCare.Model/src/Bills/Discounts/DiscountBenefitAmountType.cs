namespace Bravinor.A1.SelfCare.Model.Bills.Discounts
{
    /// <summary>
    /// Kind of amount of a discount benefit (date, boolean, ...).
    /// </summary>
    public enum DiscountBenefitAmountType
    {
    }
}
