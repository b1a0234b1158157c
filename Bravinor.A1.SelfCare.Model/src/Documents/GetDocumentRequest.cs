namespace Bravinor.A1.SelfCare.Model.Documents
{
    /// <summary>
    /// Addresses one document; Eid fills the {Eid} route segment.
    /// </summary>
    public class GetDocumentRequest
    {
        /// <summary>
        /// Id of the document.
        /// </summary>
        public string Eid { get; set; }
    }
}
