namespace Bravinor.A1.SelfCare.Model.Tribes
{
    /// <summary>
    /// What a tribes eligibility check is for.
    /// </summary>
    public enum IsEligibleType
    {
    }
}
