/*
 * Declares a parameterless call that returns the branch offices as a list of Spot.
 */
using Bravinor.A1.SelfCare.Model.BranchOffices;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IBranchOffices
    {
        Task<List<Spot>> GetBranchOffices();
    }
}
