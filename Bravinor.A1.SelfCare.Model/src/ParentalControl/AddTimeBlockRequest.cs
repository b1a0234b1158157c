/*
 * Requests time blocks by id, with the shared RequestBase fields and a NotMaster code.
 */
using System.Collections.Generic;


namespace Bravinor.A1.SelfCare.Model.ParentalControl
{
    public class AddTimeBlockRequest : RequestBase
    {
        public const string NotMaster = "NotMaster";

        public List<string> TimeBlockIds { get; set; }

        /// <summary>
        /// A null TimeBlockIds list prints as '' instead of throwing.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}, TimeBlockIds '{string.Join(", ", TimeBlockIds ?? new List<string>())}'";
        }
    }
}
