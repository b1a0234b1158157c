/*
 * Asks about an extra discount for an OfferId, with the shared RequestBase fields.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Options
{
    public class CheckExtraDiscountRequest : RequestBase
    {
        public string OfferId { get; set; }

        /// <summary>
        /// Lists the inherited Service, ServiceType, Ban and Ben itself instead of calling
        /// base.ToString().
        /// </summary>
        public override string ToString()
        {
            return $"Service: {Service}, ServiceType: {ServiceType}, Ban: {Ban}, Ben: {Ben}, OfferId: {OfferId}";
        }
    }
}
