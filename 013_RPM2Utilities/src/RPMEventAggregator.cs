/*
 * Extends the customised event aggregator with a suppression switch. While SuppressRaisingEvents
 * is true, every Publish overload drops its message, and Subscribe only records the subscriber in
 * a local cache instead of registering it. Setting the property back to false makes the setter
 * register each cached subscriber with the base aggregator and then empty the cache. Messages
 * published during suppression are not replayed.
 */
using Caliburn.Micro;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;


namespace RPM2_Utilities
{
    public class RPMEventAggregator : CustomisedEventAggregator
    {

        private bool _suppressRaisingEvents;
        private IPersonalityViewModel _currentPersonalityViewModel;
        private Guid _guid;

        public bool SuppressRaisingEvents
        {
            get
            {
                return _suppressRaisingEvents;
            }
            set
            {
                _suppressRaisingEvents = value;
                // Runs on every assignment, but acts only when the new value is false and the
                // cache holds subscribers.
                SubscribeEventsFromCachedObjects();
            }
        }
        public override void Publish(object message)
        {
            if (!SuppressRaisingEvents)
                base.Publish(message);
        }
        /// <summary>
        /// Returns a completed task while suppressed, as nothing is published.
        /// </summary>
        public override Task PublishOnUIThreadAsync(object message)
        {

            Task task = Task.CompletedTask;
            if (!SuppressRaisingEvents)
                task= base.PublishOnUIThreadAsync(message);
            return task;
        }
        public override void Publish(object message, Action<Action> marshal)
        {
            if (!SuppressRaisingEvents)
                base.Publish(message, marshal);
        }

        /// <summary>
        /// Used as a set of cached subscribers; the bool value is never read. Keys compare by the
        /// subscriber's own equality.
        /// </summary>
        private Dictionary<object, bool> _dictSubcribers = new Dictionary<object, bool>();

        public override void Subscribe(object subscriber)
        {
            if (SuppressRaisingEvents)
            {
                bool isExists;
                // The lookup stops a second Subscribe of the same object from calling Add, which
                // would throw on a duplicate key.
                if (!_dictSubcribers.TryGetValue(subscriber,out isExists))
                {
                    _dictSubcribers.Add(subscriber, true);
                }
            }
            else
            {
                base.Subscribe(subscriber);
            }
        }
        public override void Unsubscribe(object subscriber)
        {
            // While suppressed, a cached subscription is dropped as well. An object subscribed
            // earlier is removed from the base aggregator either way.
            if (SuppressRaisingEvents)
            {
                _dictSubcribers.Remove(subscriber);
            }
            base.Unsubscribe(subscriber);
        }

        private void SubscribeEventsFromCachedObjects()
        {
            if (!_suppressRaisingEvents && _dictSubcribers.Count > 0)
            {
                foreach(var key in _dictSubcribers.Keys)
                {
                    base.Subscribe(key);
                }
                _dictSubcribers.Clear();
            }
        }

        public IPersonalityViewModel CurrentPersonalityViewModel
        {
            get
            {
                return _currentPersonalityViewModel;
            }
            set
            {
                _currentPersonalityViewModel = value;
            }
        }

        public RPMEventAggregator()
        {
            _guid = Guid.NewGuid();
            // Assigned to the field directly, so the constructor does not run the cache flush in
            // the property setter.
            _suppressRaisingEvents = false;
            _currentPersonalityViewModel = null;
        }

        public override void UnsubscribeAll()
        {
            if(_dictSubcribers.Count>0)
            {
                // Iterates over a copy of the keys because Unsubscribe removes entries from the
                // dictionary while suppression is on.
                foreach(var key in new List<object>(_dictSubcribers.Keys))
                {
                    this.Unsubscribe(key);
                }
            }
            base.UnsubscribeAll();
        }
    }
}
