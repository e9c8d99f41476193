/*
 * Holds one license's details as strings and flags for display. Only Authenticated and
 * SecurityKeys raise PropertyChanged when set, so a data-bound view refreshes for those two;
 * changes to the other properties reach a bound view only when it rereads them.
 */
using System.ComponentModel;

namespace Jalvelin.AAC
{
    public class AACLicense : INotifyPropertyChanged
    {
        private string _authentiated;
        private string _securityKeys;

        public string Name { get; set; }
        public string ID { get; set; }
        public string Type { get; set; }
        public string Authenticated
        {
            get { return _authentiated; }
            set
            {
                _authentiated = value;
                NotifyPropertyChanged("Authenticated");
            }
        }

        public string ExpirationDate { get; set; }
        public bool WarningImage { get; set; }
        public string Write { get; set; }
        public string Load { get; set; }
        public string ImageToolTip { get; set; }
        public string IncorrectPasswordAttempts { get; set; }
        public string SecurityKeys
        {
            get
            {
                return _securityKeys;
            }
            set
            {
                _securityKeys = value;
                NotifyPropertyChanged("SecurityKeys");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The name is passed as given, so the strings in both setters must match the property
        /// names exactly, or bound views will not update.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            // With no subscribers the event is null, and invoking it would throw a
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
