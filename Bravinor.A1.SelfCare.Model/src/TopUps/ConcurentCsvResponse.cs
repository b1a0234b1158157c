/*
 * Result of a CSV check: the customer limit, current consumption, user email, an error code and a
 * validity flag.
 */
namespace Bravinor.A1.SelfCare.Model.TopUps
{
    public class ConcurentCsvResponse
    {
        public double CustomerLimit { get; set; }
        public double CustomerCurrentConsumption { get; set; }
        public string UserEmail { get; set; }
        public string ErrorCode { get; set; }
        public bool IsCsvValid { get; set; }
    }
}
