/*
 * One call or usage record, holding raw values that the detailed usage list sorts on and
 * preformatted text for display.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Usage
{
    public class UsageInfo
    {
        public string Service { get; set; }
        /// <summary>
        /// Date sets the day range and the date sort of the detailed usage list.
        /// </summary>
        public DateTime Date { get; set; }
        public string DateString { get; set; }
        public string Direction { get; set; }

        private string number;
        /// <summary>
        /// Never returns null: a null or empty number reads as an empty string, so records without
        /// a number come first in an ascending sort by number.
        /// </summary>
        public string Number 
        {
            get
            {
                return !string.IsNullOrEmpty(this.number) ? this.number : string.Empty;
            }
            set
            {
                this.number = value;
            }
            
        }

        public string Apn { get; set; }
        public string CallType { get; set; }
        public string Description { get; set; }
        public string Operator { get; set; }
        public int Duration { get; set; }
        public string DurationFormated { get; set; }
        public string CallDurationUnits { get; set; }
        public double Amount { get; set; }
        public string AmountFormated { get; set; }

        private double statusAfterCall;
        /// <summary>
        /// Stored value that is sorted numerically under both the StatusAfterCall and amountLeft
        /// keys.
        /// </summary>
        public double StatusAfterCall
        {
            get
            {
                return this.statusAfterCall;
            }
            set
            {
                this.statusAfterCall = value;
            }
        }

        //Added for Prepaid
        public string StatusAfterCallFormated { get; set; }
        public string GprsData { get; set; }
    }
}
