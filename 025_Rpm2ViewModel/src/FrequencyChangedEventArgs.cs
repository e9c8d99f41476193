using System;

namespace RPM2_ViewModel
{
    /// <summary>
    /// A channel frequency changed from OldValue to NewValue (MHz); Field names the frequency
    /// ("Rx Frequency"). Sets pass it on to the personality's list of used frequencies.
    /// </summary>
    public class FrequencyChangedEventArgs : EventArgs
    {
        public FrequencyChangedEventArgs(double oldValue, double newValue, string field)
        {
            OldValue = oldValue;
            NewValue = newValue;
            Field = field;
        }

        public double OldValue { get; private set; }
        public double NewValue { get; private set; }
        public string Field { get; private set; }
    }
}
