/*
 * Declares one search call that returns a list of integers for an N2SearchRequest.
 */
using Bravinor.A1.SelfCare.Model.Bob;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IN2
    {
        Task<List<int>> SearchAsync(N2SearchRequest request);
    }
}
