/*
 * Wraps an ObservableCollection so that CollectionChanged can be silenced during bulk edits;
 * resuming may raise one Reset so bound views reload the whole list.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace AACAdmin.ViewModels
{
    internal sealed class SuspendableObservableCollection<T> : ObservableCollection<T>
    {
        private bool suspendCollectionChangedNotification;

        /// <summary>
        /// Suppressed events are dropped, not queued; edits made while suspended reach listeners
        /// only through a later Reset.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!suspendCollectionChangedNotification)
            {
                base.OnCollectionChanged(e);
            }
        }

        public void ResumeCollectionChangedNotifications()
        {
            ResumeCollectionChangedNotifications(false);
        }

        public void ResumeCollectionChangedNotifications(bool raiseCollectionChangedNotification)
        {
            suspendCollectionChangedNotification = false;

            // The flag is cleared first, or this Reset would itself be dropped.
            if (raiseCollectionChangedNotification)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        public void SuspendCollectionChangedNotifications()
        {
            suspendCollectionChangedNotification = true;
        }
    }
}
