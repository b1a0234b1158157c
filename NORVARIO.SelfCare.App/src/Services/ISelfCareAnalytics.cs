/*
 * Analytics contract: set the active screen asynchronously, and log events with no parameter, one
 * named parameter whose value defaults to empty, or a dictionary of parameters.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NORVARIO.SelfCare.App.Services
{
    public interface ISelfCareAnalytics
    {
        Task SetActiveScreenAsync(string screenName);

        void LogEvent(string eventName);
        void LogEvent(string eventName, string paramName, string paramValue = "");
        void LogEvent(string eventName, Dictionary<string, string> parameters);
    }
}
