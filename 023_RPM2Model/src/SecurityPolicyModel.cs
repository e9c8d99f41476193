/*
 * Holds four key-erasure and keystore-zeroize policy flags for a personality, each exposed as a
 * bool property with comparer metadata. None of the setters validate anything; they only store the
 * value. The constructor sets the element name and then applies the defaults.
 */
using System.ComponentModel;
using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_Model
    {
    public class SecurityPolicyModel : OptionsBase
        {
        #region BusinessServices
        private bool _enableKErasureonUnitDisable;
        private bool _enableKErasureonZeroize;
        private bool _disableKErasureonUnitDisable;
        private bool _zeroizeKeystoresonUnitDisable;
        #endregion
        public SecurityPolicyModel()
            {
            ElementName = "Security Policy Options";
            SetDefaultValues();
            }

        #region Methods

        /// <summary>
        /// Only the two Enable flags are set, to true. The Disable and Zeroize flags keep the bool
        /// default false, which matches their DefaultValue(false) attributes. base.SetDefaultValues
        /// is not called here.
        /// </summary>
        public override void SetDefaultValues()
            {
            _enableKErasureonUnitDisable = true;
            _enableKErasureonZeroize = true;
            }
        #endregion

        #region Properties
        /// <summary>
        ///     Set Enable K(Authenticated Key) erasure on Unit display
        /// </summary>
        [CompareProperty("Enable K(Authenticated Key) erasure on Unit display", 1, false, "", "", false)]
        [DefaultValue(true)]
        public bool EnableKErasureonUnitDisable
            {
            get
                {
                return _enableKErasureonUnitDisable;
                }
            set
                {
                _enableKErasureonUnitDisable = value;
                }
            }
        /// <summary>
        ///     Set Enable K(Authenticated Key) erasure on Zeroize
        /// </summary>
        [CompareProperty("Enable K(Authenticated Key) erasure on Zeroize", 2, false, "", "", false)]
        [DefaultValue(true)]
        public bool EnableKErasureonZeroize
            {
            get
                {
                return _enableKErasureonZeroize;
                }
            set
                {
                _enableKErasureonZeroize = value;
                }
            }

        /// <summary>
        ///     Set Disable Key erasure on Unit disable
        /// </summary>
        [CompareProperty("Disable Key erasure on Unit disable", 3, false, "", "", false)]
        [DefaultValue(false)]
        public bool DisableKErasureonUnitDisable
            {
            get
                {
                return _disableKErasureonUnitDisable;
                }
            set
                {
                _disableKErasureonUnitDisable = value;
                }
            }


        /// <summary>
        ///     Set Zeroize all Keystores on Unit disable
        /// </summary>
        [CompareProperty("Zeroize all Keystores on Unit disable", 4, false, "", "", false)]
        [DefaultValue(false)]
        public bool ZeroizeAllKeystoresonUnitDisable
            {
            get
                {
                // The property name ZeroizeAllKeystoresonUnitDisable differs from its backing
                // field _zeroizeKeystoresonUnitDisable, so both names refer to this same flag.
                return _zeroizeKeystoresonUnitDisable;
                }
            set
                {
                _zeroizeKeystoresonUnitDisable = value;
                }
            }
        #endregion

        }
    }
