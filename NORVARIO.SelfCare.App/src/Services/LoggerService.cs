/*
 * Sends each error and trace to App Center Analytics at once and also queues it as a LogEvent for
 * batch upload through SelfCareService. A flush moves the active queue, under a lock, into the
 * dispatch slot and replaces it with a new queue. The slot is cleared only after the upload
 * finishes, so one batch is sent at a time and new events wait in the active queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Helpers;
using Bravinor.A1.SelfCare.Model.Logs;
using Microsoft.AppCenter.Analytics;

namespace NORVARIO.SelfCare.App.Services
{
    public class LoggerService : ILoggerService
    {
        /// <summary>
        /// The threshold is exclusive: with 25 traces queued, the 26th makes Count 26 and starts a
        /// dispatch.
        /// </summary>
        private const int OptimalBucketSize = 25;
        private static readonly object SyncRoot = new object();

        /// <summary>
        /// Set by Error and cleared only when CheckBucketLimitsAndFlush swaps queues, so an error
        /// logged during an upload still triggers a dispatch on the next logged event.
        /// </summary>
        private bool _shouldFlushAsap;
        private ConcurrentQueue<LogEvent> _activeEventBucket = new ConcurrentQueue<LogEvent>();
        private ConcurrentQueue<LogEvent> _dispatchEventBucket;

        /// <summary>
        /// Must be assigned before the first dispatch, since DispatchBucket calls it directly.
        /// </summary>
        public ISelfCareService SelfCareService { get; set; }

        public void Error(Exception ex, string additionalInfo)
        {
            var user = GetUserData();

            // Analytics gets at most the first 64 characters of the message, so a 100-character
            // message is cut to 64; the queued LogEvent keeps the full text.
            Analytics.TrackEvent("ERROR", new Dictionary<string, string>
            {
                { "AdditionalInfo", additionalInfo },
                { "ExceptionType", ex.GetType().ToString() },
                {
                    "ExceptionMessage",
                    string.IsNullOrWhiteSpace(ex.Message)
                        ? string.Empty
                        : (ex.Message.Length > 64 ? ex.Message.Substring(0, 64) : ex.Message)
                }
            });

            _activeEventBucket.Enqueue(new LogEvent
            {
                EventDate = DateTimeOffset.Now,
                UUID = user.Uuid,
                Username = user.Username,
                EventType = "ERROR",
                StackTrace = ex.StackTrace,
                ErrorMessage = ex.Message,
                ExtraData = $"AppVersion:{XApp.AppVersion}\t{additionalInfo}"
            });

            _shouldFlushAsap = true;
            CheckBucketLimitsAndFlush();
        }

        public void Trace(string eventName, string eventDetails)
        {
            var user = GetUserData();

            Analytics.TrackEvent(eventName, new Dictionary<string, string> { { "eventDetails", eventDetails } });

            _activeEventBucket.Enqueue(new LogEvent
            {
                EventDate = DateTimeOffset.Now,
                UUID = user.Uuid,
                Username = user.Username,
                EventType = "TRACE",
                EventName = eventName,
                ExtraData = $"AppVersion:{XApp.AppVersion}\t{eventDetails}"
            });

            CheckBucketLimitsAndFlush();
        }

        public void Flush()
        {
            // Skips when an upload is still running or nothing is queued; it ignores the size
            // threshold and leaves _shouldFlushAsap unchanged.
            if (_dispatchEventBucket == null && _activeEventBucket.Count > 0)
            {
                lock (SyncRoot)
                {
                    _dispatchEventBucket = _activeEventBucket;
                    _activeEventBucket = new ConcurrentQueue<LogEvent>();
                }

                DispatchBucket();
            }
        }

        private CachedUserData GetUserData()
        {
            return new CachedUserData
            {
                Username = Settings.Username,
                Uuid = XApp.UUID
            };
        }

        private void CheckBucketLimitsAndFlush()
        {
            if (_dispatchEventBucket == null &&
                (_shouldFlushAsap || _activeEventBucket.Count > OptimalBucketSize))
            {
                lock (SyncRoot)
                {
                    _dispatchEventBucket = _activeEventBucket;
                    _activeEventBucket = new ConcurrentQueue<LogEvent>();
                    _shouldFlushAsap = false;
                }

                DispatchBucket();
            }
        }

        private async void DispatchBucket()
        {
            await SelfCareService.DispatchEventsAsync(_dispatchEventBucket).ConfigureAwait(false);
            // Clearing the slot lets Flush and CheckBucketLimitsAndFlush swap queues again.
            _dispatchEventBucket = null;
        }
    }

    public class CachedUserData
    {
        public string Uuid { get; set; }
        public string Username { get; set; }
    }
}
