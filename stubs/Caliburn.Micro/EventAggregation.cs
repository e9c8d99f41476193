// Stands in for Caliburn.Micro's event-aggregation contracts (3.x API): IHandle, IHandle<T>,
// IEventAggregator and the PublishOnCurrentThread/Apply helpers its callers use. Touches no WPF type.
using System;
using System.Collections.Generic;

namespace Caliburn.Micro
{
    /// <summary>Marker of a message subscriber.</summary>
    public interface IHandle { }

    public interface IHandle<TMessage> : IHandle
    {
        void Handle(TMessage message);
    }

    public interface IEventAggregator
    {
        bool HandlerExistsFor(Type messageType);
        void Subscribe(object subscriber);
        void Unsubscribe(object subscriber);
        void Publish(object message, Action<Action> marshal);
    }

    public static class EventAggregatorExtensions
    {
        public static void PublishOnCurrentThread(this IEventAggregator eventAggregator, object message)
        {
            eventAggregator.Publish(message, action => action());
        }
    }

    public static class EnumerableExtensions
    {
        public static void Apply<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items) action(item);
        }
    }
}
