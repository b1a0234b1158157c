/*
 * Declares a single call that returns a detailed ArchiveModel for an ArchiveFilter.
 */
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model.Archive;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IArchive
    {
        Task<ArchiveModel> GetArchiveDetailedAsync(ArchiveFilter request);
    }
}
