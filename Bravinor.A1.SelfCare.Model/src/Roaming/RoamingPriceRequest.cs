/*
 * Request for roaming prices for a list of operator ids.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Roaming
{
    public class RoamingPriceRequest : RequestBase
    {
        public const string NotEmptyError = "notempty_error";

        public IList<int> OperatorId { get; set; }

        /// <summary>
        /// Logs only OperatorId and leaves out the base request text.
        /// </summary>
        public override string ToString()
        {
            return $"OperatorId: {OperatorId}";
        }
    }
}
