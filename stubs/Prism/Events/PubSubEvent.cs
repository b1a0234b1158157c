// Stand-in for Prism.Forms (not served here): written from this project's callers.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Prism.Events
{
    /// <summary>
    /// Holds the subscriptions of an event. Subscribers are held weakly: a subscriber object
    /// that is no longer referenced elsewhere stops receiving the event once it is collected.
    /// </summary>
    public abstract class EventBase
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        /// <summary>
        /// Removes the subscription the token stands for.
        /// </summary>
        public void Unsubscribe(SubscriptionToken token)
        {
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => s.Token == token);
            }
        }

        /// <summary>
        /// Adds a subscription and returns its token.
        /// </summary>
        internal SubscriptionToken AddSubscription(Delegate action, ThreadOption threadOption)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            Subscription subscription = new Subscription(action, threadOption);
            lock (_subscriptions)
            {
                _subscriptions.Add(subscription);
            }

            return subscription.Token;
        }

        /// <summary>
        /// Removes the subscriptions of the given action.
        /// </summary>
        internal void RemoveSubscription(Delegate action)
        {
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => s.Refers(action));
            }
        }

        /// <summary>
        /// Calls every live subscriber on the thread its subscription asked for.
        /// </summary>
        internal void PublishToAll(Action<Delegate> invoke)
        {
            List<(Delegate, ThreadOption)> targets = new List<(Delegate, ThreadOption)>();
            lock (_subscriptions)
            {
                for (int i = _subscriptions.Count - 1; i >= 0; i--)
                {
                    Delegate action = _subscriptions[i].GetAction();
                    if (action == null)
                    {
                        _subscriptions.RemoveAt(i);
                        continue;
                    }

                    targets.Insert(0, (action, _subscriptions[i].ThreadOption));
                }
            }

            foreach ((Delegate action, ThreadOption threadOption) in targets)
            {
                switch (threadOption)
                {
                    case ThreadOption.UIThread:
                        Device.BeginInvokeOnMainThread(() => invoke(action));
                        break;
                    case ThreadOption.BackgroundThread:
                        Task.Run(() => invoke(action));
                        break;
                    default:
                        invoke(action);
                        break;
                }
            }
        }

        private sealed class Subscription
        {
            private readonly Delegate _staticAction;
            private readonly WeakReference _target;
            private readonly MethodInfo _method;
            private readonly Type _delegateType;

            internal Subscription(Delegate action, ThreadOption threadOption)
            {
                if (action.Target == null)
                {
                    _staticAction = action;
                }
                else
                {
                    _target = new WeakReference(action.Target);
                    _method = action.GetMethodInfo();
                    _delegateType = action.GetType();
                }

                ThreadOption = threadOption;
            }

            internal SubscriptionToken Token { get; } = new SubscriptionToken();

            internal ThreadOption ThreadOption { get; }

            internal Delegate GetAction()
            {
                if (_staticAction != null)
                {
                    return _staticAction;
                }

                object target = _target.Target;
                return target == null ? null : _method.CreateDelegate(_delegateType, target);
            }

            internal bool Refers(Delegate action)
            {
                if (_staticAction != null)
                {
                    return _staticAction.Equals(action);
                }

                return ReferenceEquals(_target.Target, action.Target) && _method == action.GetMethodInfo();
            }
        }
    }

    /// <summary>
    /// An event without payload.
    /// </summary>
    public class PubSubEvent : EventBase
    {
        /// <summary>
        /// Subscribes the action on the publisher's thread.
        /// </summary>
        public SubscriptionToken Subscribe(Action action)
        {
            return Subscribe(action, ThreadOption.PublisherThread);
        }

        /// <summary>
        /// Subscribes the action on the given thread.
        /// </summary>
        public SubscriptionToken Subscribe(Action action, ThreadOption threadOption)
        {
            return AddSubscription(action, threadOption);
        }

        /// <summary>
        /// Removes the action's subscriptions.
        /// </summary>
        public void Unsubscribe(Action subscriber)
        {
            RemoveSubscription(subscriber);
        }

        /// <summary>
        /// Calls every subscriber.
        /// </summary>
        public void Publish()
        {
            PublishToAll(action => ((Action)action)());
        }
    }

    /// <summary>
    /// An event that carries a payload to its subscribers.
    /// </summary>
    public class PubSubEvent<TPayload> : EventBase
    {
        /// <summary>
        /// Subscribes the action on the publisher's thread.
        /// </summary>
        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            return Subscribe(action, ThreadOption.PublisherThread);
        }

        /// <summary>
        /// Subscribes the action on the given thread.
        /// </summary>
        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            return AddSubscription(action, threadOption);
        }

        /// <summary>
        /// Removes the action's subscriptions.
        /// </summary>
        public void Unsubscribe(Action<TPayload> subscriber)
        {
            RemoveSubscription(subscriber);
        }

        /// <summary>
        /// Calls every subscriber with the payload.
        /// </summary>
        public void Publish(TPayload payload)
        {
            PublishToAll(action => ((Action<TPayload>)action)(payload));
        }
    }
}
