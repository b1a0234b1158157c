/*
 * Lists documents and downloads single document PDFs through the shared WebApiClient. The list
 * goes through SendAsync and is returned as typed models, while the PDFs go through GetStreamAsync
 * and are returned as raw streams.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Documents;
using Bravinor.A1.SelfCare.Model.Packages;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class Documents : IDocuments
    {
        private readonly WebApiClient _client;

        public Documents(WebApiClient client)
        {
            _client = client;
        }

        [Get("documents")]
        public async Task<List<DocumentModel>> GetDocumentsAsync(RequestBase request)
        {
            return await _client.SendAsync<List<DocumentModel>>(request);
        }

        /// <summary>
        /// The Stream is returned without being disposed here, so the caller owns it and must
        /// dispose it after reading.
        /// </summary>
        [Get("documents/{Eid}/Pdf")]
        public async Task<Stream> GetDocumentAsync(GetDocumentRequest request)
        {
            return await _client.GetStreamAsync(request);
        }

        /// <summary>
        /// Unlike the Pdf route above, this route is marked Anonymous and takes a
        /// PortalChangeDocumentRequest.
        /// </summary>
        [Get("documents/{Eid}/PortalChangePdf")]
        [Anonymous]
        public async Task<Stream> GetPortalChangeDocumentAsync(PortalChangeDocumentRequest request)
        {
            return await _client.GetStreamAsync(request);
        }
    }
}
