/*
 * Holds the lists of status icon slots for the top display, the front display and the XL mobile
 * front display, and drives their validation. AssignReferenceOnID gives every slot this model as
 * its parent and the current personality. Slots skip their name checks without a personality, so
 * it has to run before RunBusinessRule. RunBusinessRule validates the top slots and moves surplus
 * front display slots into the mobile list when the front list holds more than 10. It then
 * validates the front and mobile slots. Slots call back into RunBusinessRule whenever their names
 * change.
 */
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    public class ProgrammableStatusIconsOptionsModel : OptionsBase
    {
        /// <summary>
        /// Constructor - Assigning element name that the base model uses for the error log
        /// </summary>
        public ProgrammableStatusIconsOptionsModel()
        {
            ElementName = "Programmable Status Icons Options";
        }

        /// <summary>
        /// Top Display
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _topDisplay;

        private ObservableCollection<ChildDataElementModel> _statusnameslist;

        [Field(FieldName = "Top Display", SupportedRadios = ErrorHandlingForRadios.XL_Portable | ErrorHandlingForRadios.XTL_2500 | ErrorHandlingForRadios.XTL_5000_PHC)]
        [CompareProperty("Top Display", 1, false, "", "Order", false)]
        public ObservableCollection<ChildDataElementModel> TopDisplay
        {
            get
            {
                // Lazily created, so callers of the property always get a collection.
                if (_topDisplay == null)
                {
                    _topDisplay = new ObservableCollection<ChildDataElementModel>();
                }
                return _topDisplay;
            }
            set
            {
                _topDisplay = value;
                // Marks every slot in the assigned list as a top display slot, since IsTopDisplay
                // is not stored in YAML. Slots added later through the collection's Add are not
                // marked, and their duplicate check then runs against FrontDisplay.
                foreach (ChildDataElementModel item in _topDisplay)
                {
                    (item as ProgrammableStatusIconsOptionModel).IsTopDisplay = true;
                }
            }
        }

        /// <summary>
        /// Not written to YAML and, like the display lists, created empty on first read.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<ChildDataElementModel> StatusNameList
        {
            get
            {
                if (_statusnameslist == null)
                {
                    _statusnameslist = new ObservableCollection<ChildDataElementModel>();
                }
                return _statusnameslist;
            }
            set
            {
                _statusnameslist = value;
            }
        }

        /// <summary>
        /// Front display
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _frontDisplay;
        [Field(FieldName = "Front Display", SupportedRadios = ErrorHandlingForRadios.XTL_2500 | ErrorHandlingForRadios.XL_Portable)]
        [CompareProperty("Front Display", 2, false, "", "Order", false)]
        public ObservableCollection<ChildDataElementModel> FrontDisplay
        {
            get
            {
                if (_frontDisplay == null)
                {
                    _frontDisplay = new ObservableCollection<ChildDataElementModel>();
                }
                return _frontDisplay;
            }
            set
            {
                _frontDisplay = value;
            }
        }

        private ObservableCollection<ChildDataElementModel> _frontDisplayForMobile;

        [Field(FieldName = "Front Display", SupportedRadios = ErrorHandlingForRadios.XL_Mobile)]
        [CompareProperty("Front Display For XL-Mobile", 4, false, "", "Order", false)]
        public ObservableCollection<ChildDataElementModel> FrontDisplayForMobile
        {
            get
            {
                if (_frontDisplayForMobile == null)
                {
                    _frontDisplayForMobile = new ObservableCollection<ChildDataElementModel>();
                }
                return _frontDisplayForMobile;
            }
            set
            {
                _frontDisplayForMobile = value;
            }
        }

        /// <summary>
        /// Creating relation between parent model and child model
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            // assiging references for top display icons
            foreach (ChildDataElementModel childModel in _topDisplay)
            {
                childModel.CurrentPersonalityModel = CurrentPersonalityModel;
                childModel.ParentModel = this;
                childModel.AssignReferenceOnID();
            }

            // assiging frontDisplay for front display icons
            foreach (ChildDataElementModel childModel in _frontDisplay)
            {
                childModel.CurrentPersonalityModel = CurrentPersonalityModel;
                childModel.ParentModel = this;
                childModel.AssignReferenceOnID();
            }
            // The mobile list is walked only when it exists; reading the field does not create it.
            if (_frontDisplayForMobile != null)
            {
                foreach (ChildDataElementModel childModel in _frontDisplayForMobile)
                {
                    childModel.CurrentPersonalityModel = CurrentPersonalityModel;
                    childModel.ParentModel = this;
                    childModel.AssignReferenceOnID();
                }
            }
            
        }

        /// <summary>
        /// Business Rule validation implemented for the ProgrammableStatusIconsOptions Options Model
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();

            // running business Rule for top Display icons
            if (_topDisplay != null)
            {
                foreach (ChildDataElementModel childModel in _topDisplay)
                {
                    childModel.RunBusinessRule();
                }
            }

            // Front lists longer than 10 are split before validation, so the moved slots are
            // validated as part of the mobile list in this same run.
            if (_frontDisplay.Count > 10)
            {
                TranslateOldPers();
            }
            foreach (ChildDataElementModel childModel in _frontDisplay)
            {
                childModel.RunBusinessRule();
            }
            if (_frontDisplayForMobile != null)
            {
                foreach (ChildDataElementModel childModel in _frontDisplayForMobile)
                {
                    childModel.RunBusinessRule();
                }
            }
        }

        #region Translate Old Pers For XLmobile
        private void TranslateOldPers()
        {
            // Picks the window of indexes to move: up to 16 entries from index 0, or, when more
            // than 16 exist, the entries at indexes 10 to 25 so the first 10 stay. For example, 12
            // entries move all 12 and empty the list, while 20 entries move indexes 10 to 19 and
            // keep 10.
            int sIndex = 0, EIndex = 16;
            if (_frontDisplay.Count > 16)
            {
                sIndex = sIndex + 10;
                EIndex = EIndex + 10;
            }
            //add front display icons to front display for XLMobile
            for (int i = sIndex; i < EIndex; i++)
            {
                if (i >= _frontDisplay.Count)
                    break;
                // Goes through the property so the mobile list is created if needed. The same slot
                // objects are added, so they keep this model as ParentModel.
                FrontDisplayForMobile.Add(_frontDisplay[i]);
            }

            //remove Icons from front display
            for (int j = EIndex - 1; j >= sIndex; j--)
            {
                if (j >= _frontDisplay.Count)
                    continue;
                _frontDisplay.Remove(_frontDisplay[j]);
            }
        }
        #endregion
    }
}
