namespace Bravinor.A1.SelfCare.Model.CustomerInformation
{
    /// <summary>
    /// Answer of GET Customer/MarketingData.
    /// </summary>
    public class MarketingData
    {
    }
}
