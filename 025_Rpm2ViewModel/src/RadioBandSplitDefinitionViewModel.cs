/*
 * Describes one radio in the band split list: its name, ID, enabled flag, effective band split
 * strings, frequency list and selected frequency. The RadioName and RadioID setters fold XL model
 * variants into a smaller set of IDs. RadioID also copies its result into the static
 * CommonFunctionalities.RadioID, which is shared across all instances. Because the RadioID mapping
 * compares against the stored name, it matters whether the name is set first. The ForModel
 * properties convert between concrete RadioFrequency objects and IRadioFrequency and are excluded
 * from YAML.
 */
using RPM2_ModelHelper;
namespace RPM2_ViewModel
{
    using RPM2_Utilities;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Yaml.Serialization;

    public class RadioBandSplitDefinitionViewModel : IRadioBandSplitDefinitionViewModel
    {
        private uint m_txlow;
        private string m_radioName;
        private int m_radioId;
        private bool _isEnabled;
        private ObservableCollection<string> _effectiveBandsplit;
        private ObservableCollection<RadioFrequency> _radioFrequencyList;
        private RadioFrequency _selectedRadioFrequency;

        /// <summary>
        /// The argument is cast straight to string, and the name is stored without going through
        /// RadioName, so XL names are not mapped here.
        /// </summary>
        public RadioBandSplitDefinitionViewModel(object radioName)
        {
            m_radioName = (string)radioName;
            _isEnabled = true;
            _radioFrequencyList = new ObservableCollection<RadioFrequency>();
            _effectiveBandsplit = new ObservableCollection<string>();
        }

        /// <summary>
        /// Leaves the name null and the ID 0 until the setters run.
        /// </summary>
        public RadioBandSplitDefinitionViewModel()
        {
            _isEnabled = true;
            _radioFrequencyList = new ObservableCollection<RadioFrequency>();
            _effectiveBandsplit = new ObservableCollection<string>();
        }

        public virtual string RadioName
        {
            get { return m_radioName; }

            set 
            {
                // This is an exact, case-sensitive match on three model strings. Any other value
                // is stored unchanged.
                if (value == "XL-200" || value == "XL-200P" || value == "XL-185P")
                {
                    // Overriding radio name to Device Over the Air, most probably XL Portable
                    m_radioName = RPM2_Utilities.Translator.Translate.Translate("XLPortable").ToString();
                    // This writes the field directly rather than through RadioID, so no folding
                    // happens and CommonFunctionalities.RadioID is not updated.
                    m_radioId = System.Convert.ToInt32(Radios.ID_XL200_Radio);
                }
                else
                {
                    m_radioName = value;
                }
            }
        }

        public virtual int RadioID
        {
            get
            {
                return m_radioId;
            }
            set
            {
                // Each Description is read by reflection from the enum member's
                // DescriptionAttribute on every set. This branch is tested first, so it wins when
                // both branches could match.
                if (value == Convert.ToInt32(Radios.XL_185)
                    || value == Convert.ToInt32(Radios.ID_XL200_Radio)
                    || (m_radioName != null && m_radioName == (Radios.XL_PORTABLE_200P.GetType().GetField(nameof(Radios.XL_PORTABLE_200P)).GetCustomAttributes(typeof(DescriptionAttribute), false)[0] as DescriptionAttribute).Description))
                {
                    value = Convert.ToInt32(Radios.ID_XL200_Radio);
                }
                else if (value == Convert.ToInt32(Radios.ID_XL185P_Radio)
                    || value == Convert.ToInt32(Radios.XL_200) || (m_radioName != null && m_radioName == (Radios.XL_200_185.GetType().GetField(nameof(Radios.XL_200_185)).GetCustomAttributes(typeof(DescriptionAttribute), false)[0] as DescriptionAttribute).Description))
                {
                    // Example: assigning Convert.ToInt32(Radios.XL_200), or any value while the
                    // name equals XL_200_185's Description, stores XL_200_185.
                    value = Convert.ToInt32(Radios.XL_200_185);
                }
                m_radioId = value;
                // The static value reflects whichever instance set its ID last.
                CommonFunctionalities.RadioID = value;
            }
        }

        public virtual bool IsEnabled
        {
            // MarshalAs U1 makes the bool cross interop boundaries as one byte.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _isEnabled; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { _isEnabled = value; }
        }

        public virtual ObservableCollection<string> EffectiveBandSplit
        {
            get { return _effectiveBandsplit; }
            set { _effectiveBandsplit = value; }
        }

        /// <summary>
        /// Interface implementation for YAML serialization/deserialization utility since its an interface it demands
        /// an explicit .NET type as a type safe measure while serialization assembly
        /// which is achived using interface factory mechanisms in IViewModelCommon
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual ObservableCollection<IRadioFrequency> RadioFrequencyListForModel
        {
            get
            {
                // A new collection is built on every call, so adding to the result does not change
                // the stored list. A null stored list yields an empty collection.
                ObservableCollection<IRadioFrequency> retVal = new ObservableCollection<IRadioFrequency>();
                if (_radioFrequencyList != null)
                {
                    foreach (RadioFrequency radioFreqEntry in _radioFrequencyList)
                    {
                        retVal.Add(radioFreqEntry);
                    }
                }

                return retVal;
            }
            set
            {
                // The list is always replaced. Null input leaves it empty, and entries that are
                // not RadioFrequency are added as null.
                _radioFrequencyList = new ObservableCollection<RadioFrequency>();
                if (value != null)
                {
                    foreach (IRadioFrequency radioFreqEntry in value)
                    {
                        _radioFrequencyList.Add(radioFreqEntry as RadioFrequency);
                    }
                }
            }
        }

        public virtual ObservableCollection<RadioFrequency> RadioFrequencyList
        {
            get { return _radioFrequencyList; }
            // This shares its field with RadioFrequencyListForModel. Setting null here makes that
            // getter return an empty collection.
            set { _radioFrequencyList = value; }
        }

        /// <summary>
        /// Interface implementation for YAML serialization/deserialization utility since its an interface it demands
        /// an explicit .NET type as a type safe measure while serialization assembly
        /// which is achived using interface factory mechanisms in IViewModelCommon
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual IRadioFrequency SelectedRadioFrequencyForModel
        {
            get { return _selectedRadioFrequency; }
            // This uses an as-cast, so a non-RadioFrequency value clears the selection for both
            // properties.
            set { _selectedRadioFrequency = value as RadioFrequency; }
        }

        public virtual RadioFrequency SelectedRadioFrequency
        {
            get { return _selectedRadioFrequency; }
            set { _selectedRadioFrequency = value; }
        }
    }
}
