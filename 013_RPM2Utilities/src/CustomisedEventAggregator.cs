using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Caliburn.Micro;
using System.Threading.Tasks;

namespace RPM2_Utilities
{
    /// <summary>
    /// Message hub that holds subscribers through weak references. A subscriber referenced nowhere
    /// else can be collected. Its handler is then dropped the next time a publish reaches it.
    /// </summary>
    public class CustomisedEventAggregator : IRPMEventAggregator, IEventAggregator
    {
        /// <summary>
        /// A marshaller that can be used to enforce the thread upon which message handlers are executed.
        /// </summary> 
        public static Action<Action> DefaultPublicationThreadMarshaller = action => action();


        /// <summary>
        /// An action that will marshall the publication thread.
        /// </summary>
        public Action<Action> PublicationThreadMarshaller { get; set; }


        private readonly List<Handler> handlers = new List<Handler>();


        public CustomisedEventAggregator()
        {
            PublicationThreadMarshaller = DefaultPublicationThreadMarshaller;
        }


        /// <summary>
        /// Inspect a target instance to see if there are any handler entries referencing it.
        /// </summary>
        /// <param name="messageType">The message to test handlers against.</param>
        /// <returns>True if the target has a handle otherwise false.</returns>
        public bool HandlerExistsFor(Type messageType)
        {
            // Handlers whose target was collected are skipped here but stay in the list.
            return handlers.Any(handler => handler.Handles(messageType) && !handler.IsDead);
        }

        /// <summary>
        /// Shared by all instances. It receives the target and any non-null return value of a
        /// Handle method; the default ignores both.
        /// </summary>
        public static Action<object, object> HandlerResultProcessing = (target, result) => { };


        /// <summary>
        /// Subscribes an instance to all events declared through implementations of <see cref="IHandle{T}"/>
        /// </summary>
        /// <param name="subscriber">The instance to subscribe for event publication.</param>
        public virtual void Subscribe(object subscriber)
        {
            if (subscriber == null)
            {
                throw new ArgumentNullException("subscriber");
            }
            lock (handlers)
            {
                // Subscribing the same instance twice adds a second entry, so it gets each message
                // twice. One Unsubscribe removes only one entry.
                handlers.Add(new Handler(subscriber));
            }
        }

        /// <summary>
        /// Unsubscribes the instance from all events.
        /// </summary>
        /// <param name="subscriber">The instance to unsubscribe.</param>
        public virtual void Unsubscribe(object subscriber)
        {
            if (subscriber != null && handlers != null && handlers.Count > 0)
            {
                lock (handlers)
                {
                    var found = handlers.FirstOrDefault(x => x.Matches(subscriber));
                    if (found != null)
                    {
                        handlers.Remove(found);
                    }
                }
            }
        }


        public virtual void BulkUnSubscribe(string type)
        {
            if (handlers != null && handlers.Count > 0)
            {
                lock (handlers)
                {
                    // Compares the runtime type's simple Name, without namespace, and skips
                    // handlers whose target was collected. The query is re-run on every Any and
                    // First, so the loop stops only when no match remains.
                    var shedHandlers = handlers.Where(z => z.reference.Target != null && z.reference.Target.GetType().Name == type);
                    while (shedHandlers.Any())
                        handlers.Remove(shedHandlers.First());
                }
            }
        }

        /// <summary>
        /// Publishes a message on current thread.
        /// If message implements <see cref="IAddedRadioBandSplitDefinitionsViewModel"/> with the RADIO_INIT collection mode, then its a Radio Reinit in Added Radio band Split case.
        /// In this case, pushing message on UIThread asynchronously creates situation where viewmodel doesn't get updated till UI is shown. 
        /// So message would be handled in current thread synchronously so that collection is updated.
        /// <remarks>Otherwise publication will occur on calling thread. This is not an issue for Caliburn but
        /// can have consequences is some scenarios.</remarks>
        /// </summary>
        /// <param name="message">The message instance.</param>
        /// <remarks>Uses the default <see cref="Execute"/>.</remarks>
        public virtual void Publish(object message)
        {
            // Runs all handlers synchronously on the caller's thread, whatever
            // PublicationThreadMarshaller holds.
            this.PublishOnCurrentThread(message);
        }

        /// <summary>
        /// Publishes a message using Execute.OnUIThread.
        /// This means that the Handler would receive the message on the UI thread immediately, upon PublishOnUIThreadAsync() being called.
        /// </summary>
        /// <param name="message">The message instance.</param>
        /// <remarks>Uses the default <see cref="Execute.OnUIThread"/> marshaller.</remarks>
        public virtual Task PublishOnUIThreadAsync(object message)
        {
            Task result = null;
            // Publish calls the marshaller once before returning, so result is already set. The
            // task completes when the handlers have run on the UI thread.
            Publish(message, action => result=Execute.OnUIThreadAsync(action));
            return result;
        }


        /// <summary>
        /// Publishes a message.
        /// </summary>
        /// <param name="message">The message instance.</param>
        /// <param name="marshal">Allows the publisher to provide a custom thread marshaller for the message publication.</param>
        public virtual void Publish(object message, Action<Action> marshal)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
            if (marshal == null)
            {
                throw new ArgumentNullException("marshal");
            }
            Handler[] toNotify;
            lock (handlers)
            {
                // Delivery runs over a snapshot, so handlers may subscribe or unsubscribe while
                // being notified. A subscriber added after this point misses the message; one
                // removed after it still receives it.
                toNotify = handlers.ToArray();
            }
            marshal(() =>
                        {
                            var messageType = message.GetType();
                            // Handle returns false only when the target has been collected, and
                            // only those entries are removed. An exception from a handler stops
                            // delivery to the rest and skips this cleanup.
                            var dead = toNotify.Where(handler => handler != null && !handler.Handle(messageType, message)).ToList();
                            if (dead.Any())
                            {
                                lock (handlers)
                                {
                                    dead.Apply(x => handlers.Remove(x));
                                }
                            }
                        });
        }

        /// <summary>
        /// Stores the methods referenced by the handler instance and provides some conveniences for inspecting and invoking them based upon the original type handler type passed in to the constructor.
        /// </summary> 
        private class Handler : IDisposable
        {
            public WeakReference reference;
            public bool IsDead
            {
                get
                {
                    return reference == null || reference.Target == null;
                }
            }
            readonly Dictionary<Type, MethodInfo> supportedHandlers = new Dictionary<Type, MethodInfo>();


            public Handler(object handler)
            {
                reference = new WeakReference(handler);
                // Only generic IHandle interfaces count. A subscriber implementing none is still
                // stored but never receives anything.
                var interfaces = handler.GetType().GetInterfaces()
                    .Where(x => typeof (IHandle).IsAssignableFrom(x) && x.IsGenericType);
                foreach (var @interface in interfaces)
                {
                    var type = @interface.GetGenericArguments()[0];
                    var method = @interface.GetMethod("Handle", new[] {type});
                    if (method != null)
                    {
                        // One entry per message type, so a class handling several types keeps one
                        // method for each.
                        supportedHandlers[type] = method;
                    }
                }
            }


            public bool Matches(object instance)
            {
                // Reference equality on the target. A collected target makes Target null.
                return reference.Target == instance;
            }

            public bool Handle(Type messageType, object message)
            {
                var weak = reference;
                var target = weak == null ? null : weak.Target;
                if (target == null)
                {
                    return false;
                }

                KeyValuePair<Type, MethodInfo>[] entries;
                lock (supportedHandlers)
                {
                    entries = supportedHandlers.ToArray();
                }
                foreach (var keyValuePair in entries)
                {
                    // Assignability means a message also reaches Handle methods for its base types
                    // and interfaces. One message can therefore invoke several methods on the same
                    // target.
                    if (keyValuePair.Key.IsAssignableFrom(messageType))
                    {
                        object result = null;
                        //Instant publishing of Radio reinitialization type messages -
                        //Prevents error highlighting red borders in screen on band split type change to added radio type
                        if (message is IAddedRadioBandSplitDefinitionsViewModel && (message as IAddedRadioBandSplitDefinitionsViewModel).CollectionMode == AddedRadioCollectionType.RADIO_INIT)
                        {
                            IErrorModelBase errorModelBase = target as IErrorModelBase;
                            if (errorModelBase != null)
                            {
                                errorModelBase.CanRaiseErrorChangedEvent = false;
                            }
                            // MethodInfo.Invoke wraps any exception from the handler in
                            // TargetInvocationException.
                            result = keyValuePair.Value.Invoke(target, new[] { message });
                            if (errorModelBase != null)
                            {
                                errorModelBase.CanRaiseErrorChangedEvent = true;
                            }
                        }
                        else
                            result = keyValuePair.Value.Invoke(target, new[] { message });

                        if (result != null)
                        {
                            CustomisedEventAggregator.HandlerResultProcessing.Invoke(target, result);
                        }
                    }
                }
                // True even when no method matched, since false means only that the target is
                // gone.
                return true;
            }

            public bool Handles(Type messageType)
            {
                return supportedHandlers.Any(pair => pair.Key.IsAssignableFrom(messageType));
            }

            public void Dispose()
            {
                lock (supportedHandlers)
                {
                    supportedHandlers.Clear();
                }
                // After this, IsDead reports true.
                reference.Target = null;
                reference = null;
            }
        }

        /// <summary> 
        /// Remove/clear all the listeners for the eventagreegator. Used to enforce clean up of event listeners when handling memory leaks(in modules changeover)
        /// </summary>
        public virtual void UnsubscribeAll()
        {
            Handler handler = null;
            // Parse the collections of handlers in reverse order and unsubscribe
            for (int handlerIndex = handlers.Count - 1; handlerIndex >= 0; handlerIndex--)
            {
                handler = handlers[handlerIndex];
                if (handler != null && handler.reference != null )
                {
                    Unsubscribe(handler.reference.Target);
                    handler.Dispose();
                }
            }
            // Removes entries Unsubscribe could not match, such as those whose target was
            // collected, because Unsubscribe ignores null.
            handlers.Clear();
            // Forces a blocking full collection on the calling thread.
            GC.Collect();
        }
    }
}
