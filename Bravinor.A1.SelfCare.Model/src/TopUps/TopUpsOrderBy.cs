/*
 * String values for TopUpsFilter.OrderBy, of which RechargingDate is the default.
 */
namespace Bravinor.A1.SelfCare.Model.TopUps {
    public class TopUpsOrderBy {
        public const string RechargingDate = "rechargingDate";
        public const string Amount = "amount";
        public const string Description = "description";
    }
}
