namespace NORVARIO.SelfCare.App.Domain.Offices
{
    /// <summary>
    /// One office location in the office JSON ("spots"); the app keeps the list and reads no
    /// field of it.
    /// </summary>
    public class Spot
    {
    }
}
