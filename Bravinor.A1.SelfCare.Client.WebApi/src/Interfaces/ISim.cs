/*
 * Declares one async call that takes a SimSwapRequest and returns a SimSwap result.
 */
using Bravinor.A1.SelfCare.Model;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface ISim
    {
        #region SimSwapAsync

        Task<SimSwap> SimSwapAsync(SimSwapRequest request);

        #endregion
    }
}
