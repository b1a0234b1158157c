namespace NORVARIO.SelfCare.App.Services.AnalyticsConstants.Packages
{
    /// <summary>
    /// Error codes of the web API that the package pages tell apart; the names are the codes.
    /// </summary>
    public enum ApiErrorCodeEnum
    {
        NotFound
    }
}
