/*
 * Request that carries a CSV file as a Base64 string.
 */
namespace Bravinor.A1.SelfCare.Model.TopUps
{
    public class ConcurrentCsvRequest : RequestBase
    {
        public const string UserEmailNotSet = "UserEmailNotSet";

        public string Base64Csv { get; set; }
    }
}
