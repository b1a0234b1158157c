/*
 * Declares subscribe and unsubscribe calls, each keyed by a bill id string.
 */
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IEbillSubscribe
    {
        Task Subscribe(string billId);

        Task Unsubscribe(string billId);
    }
}
