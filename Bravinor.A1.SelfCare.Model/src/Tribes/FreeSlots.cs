namespace Bravinor.A1.SelfCare.Model.Tribes
{
    /// <summary>
    /// Free-slot filter of a tribes query.
    /// </summary>
    public enum FreeSlots
    {
    }
}
