/*
 * Sets the Slaves ids, with the shared RequestBase fields and the NotMaster and NotOnSameBan
 * codes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;


namespace Bravinor.A1.SelfCare.Model.ParentalControl
{
    public class SetSlavesRequest : RequestBase
    {
        public const string NotMaster = "NotMaster";
        public const string NotOnSameBan = "NotOnSameBan";


        public IList<string> Slaves { get; set; }

        /// <summary>
        /// A null Slaves list prints as empty quotes; two ids print as 'a, b'.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}, Slaves: '{string.Join(", ", Slaves ?? new List<string>())}'";
        }
    }
}
