namespace RPM2_Utilities
{
    /// <summary>
    /// Compatible event aggregator publish, subscribe, and unsubscribe.
    /// </summary>
    public interface IRPMEventAggregator : Caliburn.Micro.IEventAggregator
    {
        /// <summary>
        /// Publishes the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        void Publish(object message);

        /// <summary>
        /// Publishes on UI thread asynchronous.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        System.Threading.Tasks.Task PublishOnUIThreadAsync(object message);

        /// <summary>
        /// Unsubscribes from a control based on type.
        /// </summary>
        /// <param name="type">The type.</param>
        void BulkUnSubscribe(string type);

        /// <summary>
        /// Unsubscribes from all controls.
        /// </summary>
        void UnsubscribeAll();
    }
}
