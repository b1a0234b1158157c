namespace Bravinor.A1.SelfCare.Model.CustomerInformation
{
    /// <summary>
    /// Query of GET Customer/MarketingData.
    /// </summary>
    public class MarketingDataRequest
    {
    }
}
