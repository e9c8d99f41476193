/*
 * Lets listeners follow a TranslationManager's LanguageChanged event through WPF's weak event
 * pattern, so the source keeps no strong reference to them. AddListener and RemoveListener both go
 * through the single manager instance for this type. WPF calls StartListening when a source gets
 * its first listener and StopListening when it has none left. While listening, each raised event
 * is passed on to that source's listeners.
 */
using System;
using System.Windows;

namespace RPM2_View.Localization
{
    public class LanguageChangedEventManager : WeakEventManager
    {

        public static void AddListener(TranslationManager source, IWeakEventListener listener)
        {
            CurrentManager.ProtectedAddListener(source, listener);
        }

        public static void RemoveListener(TranslationManager source, IWeakEventListener listener)
        {
            CurrentManager.ProtectedRemoveListener(source, listener);
        }


        /// <summary>
        /// Attached to each watched source; DeliverEvent hands the sender and arguments to every
        /// listener registered for that source.
        /// </summary>
        private void OnLanguageChanged(object sender, EventArgs e)
        {
            DeliverEvent(sender, e);
        }

        protected override void StartListening(object source)
        {
            var typedSource = (TranslationManager)source;
            typedSource.LanguageChanged += OnLanguageChanged;
        }

        protected override void StopListening(object source)
        {
            var typedSource = (TranslationManager)source;
            typedSource.LanguageChanged -= OnLanguageChanged;
        }

        /// <summary>
        /// Looks up the manager registered for this type and creates and registers one on first
        /// use, so all calls share one instance and its listener lists.
        /// </summary>
        private static LanguageChangedEventManager CurrentManager
        {
            get
            {
                var managerType = typeof(LanguageChangedEventManager);
                var manager = (LanguageChangedEventManager)GetCurrentManager(managerType);

                if (manager == null)
                {
                    manager = new LanguageChangedEventManager();
                    SetCurrentManager(managerType, manager);
                }

                return manager;
            }
        }

    }
}
