/*
 * Holds the progress state for a bound progress display (title, message, current and maximum
 * counts) and raises PropertyChanged on each change; setting CurrentValue also rewrites
 * MessageText from both counts, so MaxValue should be set first.
 */
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.ComponentModel;

namespace RPM2_ViewModel
{
    public class ProgressBarViewModel : IProgUpdate, INotifyPropertyChanged
    {
        string _message;
        string _title;
        int _maxValue;
        int _currValue;

        public ProgressBarViewModel(string title)
        {
            _title = title;
            Init();
        }
        public ProgressBarViewModel()
        {
            _title = "Progress...";
            Init();
        }
        /// <summary>
        /// Resets the message and both counts without raising PropertyChanged, so bound views keep
        /// showing old values until the next set; Title is left unchanged.
        /// </summary>
        public void Init()
        {
            _message = "Processing...";
            _currValue = 0;
            _maxValue = 0;
        }

        public virtual string MessageText {
            get { return _message; }
            set
            {
                // A null value is ignored, keeping the previous message and raising no
                // notification.
                if (value != null)
                {
                    _message = value;
                    NotifyPropertyChanged("MessageText");
                }
            }
        } 
        public virtual int MaxValue {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
                NotifyPropertyChanged("MaxValue");
            }
        }
        public virtual int CurrentValue
        {
            get { return _currValue; }
            set
            {
                _currValue = value;
                NotifyPropertyChanged("CurrentValue");
                // With MaxValue 200 and CurrentValue 5, this gives "Updating 5 of 200 records."
                // and raises a second notification for MessageText.
                MessageText = $"Updating {_currValue} of {_maxValue} records.";
            }
        }
        public virtual string Title {
            get { return _title; }
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;
        public virtual void NotifyPropertyChanged(string info)
        {

            // With no subscribers, nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }
    }
}
