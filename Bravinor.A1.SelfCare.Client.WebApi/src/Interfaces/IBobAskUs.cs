/*
 * Declares one call that sends an AskUsRequest and returns nothing.
 */
using Bravinor.A1.SelfCare.Model.App;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IBobAskUs
    {
		Task AskUsAsync(AskUsRequest request);
    }
}
