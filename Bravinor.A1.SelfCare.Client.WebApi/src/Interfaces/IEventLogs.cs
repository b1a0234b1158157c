/*
 * Declares one call that logs an event and returns an EventLogResponse.
 */
using Bravinor.A1.SelfCare.Model.Bob;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IEventLogs
    {
        Task<EventLogResponse> LogEventAsync(EventLogRequest request);
    }
}
