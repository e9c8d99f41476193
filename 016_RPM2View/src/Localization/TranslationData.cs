/*
 * Binding source for one translation key. Value asks TranslationManager.Instance for the text each
 * time it is read. The object listens weakly for language changes and raises PropertyChanged for
 * Value, so bound targets read the new text.
 */
using System;
using System.ComponentModel;
using System.Windows;


namespace RPM2_View.Localization
{
    public class TranslationData : IWeakEventListener, INotifyPropertyChanged
    {

        private string _key;

        public TranslationData(string key)
        {
            _key = key;
            // Subscribing through the weak event manager means the manager's reference does not
            // keep this object alive; the finalizer removes it.
            LanguageChangedEventManager.AddListener(TranslationManager.Instance, this);
        }

        ~TranslationData()
        {
            LanguageChangedEventManager.RemoveListener(TranslationManager.Instance, this);
        }

        public object Value
        {
            get
            {
                return TranslationManager.Instance.Translate(_key);
            }
        }

        public bool ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs e)
        {
            // Returns false for events from any other manager, reporting them as not handled.
            if (managerType == typeof(LanguageChangedEventManager))
            {
                OnLanguageChanged(sender, e);
                return true;
            }

            return false;
        }

        private void OnLanguageChanged(object sender, EventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("Value"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
