/*
 * Plain data holder for one security key: dongle id and dongle name, key name, an integer value
 * and an availability flag. Unlike the view-models in this namespace it has no base class, and its
 * setters raise no change notifications. A view bound to it therefore does not see later
 * assignments.
 */
namespace RPM2_ViewModel
{
    public class AACSecurityKey
    {
        #region Private Fields
        string _dongleID;
        string _dongleName;
        string _name;
        int _value;
        bool _isAvailable;
        #endregion

        /// <summary>
        /// Parameter order differs from field order: dongleName comes fourth, after value, so
        /// positional callers pass the dongle id first and the dongle name fourth.
        /// </summary>
        public AACSecurityKey(string dongleId, string name, int value, string dongleName, bool isavailable)
        {
            this._dongleID = dongleId;
            this._name = name;
            this._value = value;
            this._dongleName = dongleName;
            this._isAvailable = isavailable;
        }

        #region Common Properties
        public string DongleID
        {
            get
            {
                return _dongleID;
            }

            set
            {
                _dongleID = value;                
            }
        }
        public string DongleName
        {
            get
            {
                return _dongleName;
            }

            set
            {
                _dongleName = value;                
            }
        }
        /// <summary>
        /// Name of the aac key
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;                
            }
        }

        /// <summary>
        /// Value of the aac key
        /// </summary>
        public int Value
        {
            get
            {
                return _value;
            }

            set
            {
                _value = value;                
            }
        }


        /// <summary>
        /// Only stored and returned; nothing in this class derives it from the other fields.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                return _isAvailable;
            }

            set
            {
                _isAvailable = value;
            }
        }
        #endregion
    }
}
