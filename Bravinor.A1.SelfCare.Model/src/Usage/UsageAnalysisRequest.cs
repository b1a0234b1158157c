/*
 * Requests usage analysis for one number on top of the shared request fields.
 */
namespace Bravinor.A1.SelfCare.Model.Usage
{
    public class UsageAnalysisRequest : RequestBase
    {
        public const string CannotView = "CannotView";
        public string FsisdnNumber { get; set; }

        /// <summary>
        /// Adds the number to the base class text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}, FsisdnNumber: {1}", base.ToString(), this.FsisdnNumber);
        }
    }
}
