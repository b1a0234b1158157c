/*
 * Plan kinds; PackagePlanToVisibilityConverter yields true only for the matching plan.
 */
namespace NORVARIO.SelfCare.App.Enums
{
    public enum PackagePlan
    {
        Postpaid,
        Prepaid,
        PostpaidLineUsername
    }
}
