/*
 * Exposes one call that sends an ArchiveFilter through the shared WebApiClient to the detailed
 * archive route and returns the ArchiveModel it yields; the class is internal, so only this
 * assembly can create it.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.Archive;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    internal class Archive : IArchive
    {
        private WebApiClient client;

        public Archive(WebApiClient client)
        {
            this.client = client;
        }


        [Get("Archive/detailed")]
        public async Task<ArchiveModel> GetArchiveDetailedAsync(ArchiveFilter request)
        {
            var response = await client.SendAsync<ArchiveModel>(request);
            return response;
        }
    }
}
