namespace Bravinor.A1.SelfCare.Model.BillSettings
{
    /// <summary>
    /// The filter constants are static, so Newtonsoft does not serialize them with an instance.
    /// </summary>
    public class SepaDocument
    {
        public string FileName { get; set; }
        
        public string Eid { get; set; }

        /// <summary>
        /// Document Template ID for SEPA activation
        /// </summary>
        public const string ActivationDocumentFilter = "503";

        /// <summary>
        /// Document Template ID for SEPA deactivation
        /// </summary>
        public const string DeactivationDocumentFilter = "504";
    }
}
