/*
 * Carries a security key's new dongle id, name and value alongside the old ones, all set by the
 * constructor; the class is marked never to be YAML-serialized.
 */
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class SecurityKeyAddedEventAggregator
    {
        private string _dongleID;
        private string _name;
        private int _value;
        private string _oldDongleID;
        private string _oldName;
        private int _oldValue;


        /// <summary>
        /// New values come first, then the old ones in the same order: dongle id, name, value.
        /// </summary>
        public SecurityKeyAddedEventAggregator(string dongleId, string name, int value, string oldDongleId, string oldName, int oldValue)
        {
            _dongleID = dongleId;
            _name = name;
            _value = value;
            _oldDongleID = oldDongleId;
            _oldName = oldName;
            _oldValue = oldValue;
        }
        /// <summary>
        /// These setters raise no notification, as the class has no base class to supply one.
        /// </summary>
        public string DongleID
        {
            get { return _dongleID; }
            set { _dongleID = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int Value
        {
            get { return _value; }
            // The setter discards its argument, so Value always returns what the constructor was
            // given.
            set { }
        }

        public string OldDongleID
        {
            get { return _oldDongleID; }
            set { _oldDongleID = value; }
        }
        public string OldName
        {
            get { return _oldName; }
            set { _oldName = value; }
        }

        public int OldValue
        {
            get { return _oldValue; }
            // This setter stores its argument as the previous value.
            set { _oldValue = value; }
        }

    }
}
