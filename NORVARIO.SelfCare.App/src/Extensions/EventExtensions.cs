/*
 * Null-tolerant event-raising helpers. TryInvoke reports whether any handler was attached.
 */
using NORVARIO.SelfCare.App.Helpers;
using Prism.Commands;
using System;

namespace NORVARIO.SelfCare.App.Extensions
{
    public static class EventExtensions
    {
        public static void Invoke<T>(this EventHandler<EventArgs<T>> handler, object sender, T value)
        {
            handler?.Invoke(sender, new EventArgs<T>(value));
        }

        public static bool TryInvoke<T>(this EventHandler<T> handler, object sender, T args) where T: EventArgs
        {
            // The local copy reads the event once, so the null check and the call see the same
            // handler list.
            var e = handler;
            if (e != null)
            {
                e(sender, args);
                return true;
            }
            return false;
        }
    }
}
