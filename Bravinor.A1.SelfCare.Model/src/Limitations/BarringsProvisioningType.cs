namespace Bravinor.A1.SelfCare.Model.Limitations
{
    /// <summary>
    /// An entry of GET Limitations/GetBarringsProvisioning.
    /// </summary>
    public class BarringsProvisioningType
    {
    }
}
