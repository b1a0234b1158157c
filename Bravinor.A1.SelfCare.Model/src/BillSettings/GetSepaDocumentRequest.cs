/*
 * Asks for a SEPA document by its Eid, with a DocumentNotFound error code; ToString shows only the
 * Eid.
 */
namespace Bravinor.A1.SelfCare.Model.BillSettings
{
    public class GetSepaDocumentRequest
    {
        public const string DocumentNotFound = "DocumentNotFound";
        #region Properties

        public string Eid { get; set; }
        #endregion

        #region Operations
        public override string ToString()
        {
            return string.Format("Eid: {0}", Eid);
        }
        #endregion
    }
}
