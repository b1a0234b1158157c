namespace Bravinor.A1.SelfCare.Model.Documents
{
    /// <summary>
    /// An entry of GET documents.
    /// </summary>
    public class DocumentModel
    {
    }
}
