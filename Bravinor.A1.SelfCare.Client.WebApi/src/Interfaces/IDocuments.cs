/*
 * Declares document access: listing document models for a RequestBase, and fetching either a
 * single document or a portal change document as a Stream.
 */
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Documents;
using Bravinor.A1.SelfCare.Model.Packages;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IDocuments
    {
        Task<List<DocumentModel>> GetDocumentsAsync(RequestBase request);
        Task<Stream> GetDocumentAsync(GetDocumentRequest request);

        Task<Stream> GetPortalChangeDocumentAsync(PortalChangeDocumentRequest request);
    }
}
