/*
 * Records one event by POSTing an EventLogRequest through the shared WebApiClient and returns the
 * EventLogResponse it yields, keeping no state but the client.
 */
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.Bob;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class EventLogs : IEventLogs
    {
        private readonly WebApiClient _client;

        public EventLogs(WebApiClient client)
        {
            _client = client;
        }

        [Post("EventLogs")]
        public async Task<EventLogResponse> LogEventAsync(EventLogRequest request)
        {
            return await _client.SendAsync<EventLogResponse>(request);
        }
    }
}
