/*
 * Stores the vehicular repeater options of a personality: the mode, the enable method, the base
 * band and the list of P25VROptionModel entries that hold TX and RX frequencies. The band matters
 * beyond its own value, because each entry looks this options object up through the personality
 * and takes its allowed frequency ranges from SelectedVRBBandHeader. Setting the band therefore
 * revalidates the entries. AssignReferenceOnID links every entry to the personality and to this
 * parent before running its rules.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.ComponentModel;
using RPM2_Utilities;

namespace RPM2_Model
{
    public class P25VROptionsModel : OptionsBase
    {
        private ObservableCollection<ChildDataElementModel> _P25VRList;
        private ObservableCollection<ChildDataElementModel> _P25VRTempList;
        private string _SelectedVRModeHeader;
        private string _SelectedP25VREnableMethodHeader;
        private string _SelectedVRBBandHeader;

        /// <summary>
        /// Initialize P25 VR Option.
        /// </summary>
        public P25VROptionsModel()
        {
            ElementName = "P25VROptions";
            SetDefaultValues();
        }

        /// <summary>
        /// Sets the default value and list
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // A fresh empty list replaces the current one, so resetting defaults also drops every
            // existing entry.
            _P25VRList = new ObservableCollection<ChildDataElementModel>();
            _SelectedVRModeHeader = "Disabled";
            _SelectedP25VREnableMethodHeader = "Keypad Only";
            _SelectedVRBBandHeader = "700-800 MHz";
        }

        /// <summary>
        /// Gets or Sets the P25VRListl List.
        /// </summary>
        [CompareProperty("Vehicular Reapter Base Frequencies", 4, false, "", "Order")]
        public ObservableCollection<ChildDataElementModel> P25VRList
        {
            get
            {
                if (_P25VRList == null)
                {
                    _P25VRList = new ObservableCollection<ChildDataElementModel>();
                }

                return _P25VRList;
            }
            set
            {
                _P25VRList = value;
            }
        }

        public ObservableCollection<ChildDataElementModel> P25VRTempList
        {
            get
            {
                if (_P25VRTempList == null)
                {
                    // Created on first read like P25VRList, so callers never receive null from
                    // this getter.
                    _P25VRTempList = new ObservableCollection<ChildDataElementModel>();
                }

                return _P25VRTempList;
            }
            set
            {
                _P25VRTempList = value;
            }
        }

        /// <summary>
        /// Assigns the reference.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            // Walks the field rather than the property; the field holds a list after
            // SetDefaultValues, which the constructor runs.
            foreach (var item in this._P25VRList)
            {
                // The personality must be set before RunBusinessRule, since ValidateP25RxTx does
                // nothing without CurrentPersonalityModel and reads the band through it.
                item.CurrentPersonalityModel = this.CurrentPersonalityModel;
                item.ParentModel = this;
                item.AssignReferenceOnID();
                item.RunBusinessRule();
            }
        }

        #region UI Properties
        /// <summary>
        /// Gets or Sets the Vehicular Repeater Mode Header
        /// </summary>
        [CompareProperty("Vehicular Repeater Mode ", 1)]
        [DefaultValue("Disabled")]
        public string SelectedVRModeHeader
        {
            get { return _SelectedVRModeHeader; }
            set
            {
                _SelectedVRModeHeader = value;
            }
        }

        /// <summary>
        /// Gets or Sets the P25VREnableMethod Header
        /// </summary>
        [CompareProperty("P25 Vehicular Repeater Enable Method ", 2)]
        [DefaultValue("Keypad Only")]
        public string SelectedP25VREnableMethodHeader
        {
            get { return _SelectedP25VREnableMethodHeader; }
            set
            {
                _SelectedP25VREnableMethodHeader = value;
            }
        }

        /// <summary>
        /// Gets or Sets the P25VRBand Header
        /// </summary>
        [CompareProperty("Vehicular Repeater Base Band ", 3)]
        [DefaultValue("700-800 MHz")]
        public string SelectedVRBBandHeader
        {
            get { return _SelectedVRBBandHeader; }

            //// If Vehicular Repeater Base Band changes then revalidate the Tx/Rx of each entry.
            set
            {
                // The new band is stored before the loop, because the entries read it back through
                // the personality rather than receiving it as an argument.
                _SelectedVRBBandHeader = value;
                foreach (var item in this.P25VRList)
                {
                    // The cast assumes every list item is a P25VROptionModel; any other type
                    // throws InvalidCastException here.
                    P25VROptionModel _dmr = (P25VROptionModel)item;

                    // Only sides holding text are rechecked, so an entry with both sides empty or
                    // null keeps its current errors after a band change.
                    if (!string.IsNullOrEmpty(_dmr.Repeater_RX))
                    {
                        _dmr.ValidateP25RxTx(true);
                    }

                    if (!string.IsNullOrEmpty(_dmr.Repeater_TX))
                    {
                        _dmr.ValidateP25RxTx(false);
                    }
                }
            }
        }

        #endregion

    }
}
