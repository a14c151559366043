// Stand-in for Prism's event aggregator (Prism is not served by NuGet here): one event object a
// type, whose Publish calls every subscriber on the publisher's thread.
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    public abstract class EventBase
    {
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        private readonly List<Action<TPayload>> _subscribers = new List<Action<TPayload>>();

        /// <summary>
        /// Holds a strong reference and returns nothing, unlike Prism, whose Subscribe keeps only a
        /// weak reference by default and returns a SubscriptionToken for unsubscribing.
        /// </summary>
        public void Subscribe(Action<TPayload> action)
        {
            lock (_subscribers) _subscribers.Add(action);
        }

        public void Publish(TPayload payload)
        {
            Action<TPayload>[] subscribers;
            lock (_subscribers) subscribers = _subscribers.ToArray();
            foreach (Action<TPayload> subscriber in subscribers)
                subscriber(payload);
        }
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out EventBase found))
                    _events[typeof(TEventType)] = found = new TEventType();
                return (TEventType)found;
            }
        }
    }
}
