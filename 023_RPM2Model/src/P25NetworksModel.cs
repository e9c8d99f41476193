/*
 * Keeps the P25 wide area network entries of a personality in two collections, ListItem and
 * UnlicensedNetworks, and turns the state of their children into errors on itself. RunBusinessRule
 * checks this element's name and then the collections. AssignReferenceOnID links each unlicensed
 * entry to this parent and the personality before running its rules. The child P25NetworkModel
 * calls ValidateChildElementsForParent back from its own SetDataError and RemoveError when zero or
 * one children across both collections carry errors, so the summary errors here follow edits to
 * any entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using RPM2_Utilities;

namespace RPM2_Model
{
    public class P25NetworksModel : ListChildModel
    {
        /// <summary>
        /// Caps the two collections together, not each one: 500 entries in ListItem plus 13
        /// unlicensed entries gives 513 and fails the check.
        /// </summary>
        private const int P25WANsCountLimit = 512;
        private ObservableCollection<ChildDataElementModel> _listItem;
        private ObservableCollection<ChildDataElementModel> _unlicensedList;

        /// <summary>
        /// Initialize P25 WAN Networks.
        /// </summary>
        public P25NetworksModel()
        {
            ElementName = "P25 Wide Area Network";
        }

        /// <summary>
        /// Used to validate Name of each list views
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Option"></param>
        public override void ValidateName<T>(T Option)
        {
            if (CurrentPersonalityModel != null )
            {
                // Clears the previous name error first so that a name that is now valid loses it;
                // the checks below only add errors.
                this.RemoveError("Name");
                // Names are compared against every entry in the P25WAN list held by the
                // personality, not against this object's own collections.
                List<DataElementModel> pModel = CurrentPersonalityModel.GetList<P25WanListGridModel>(ModelListType.P25WAN).ListCollection.Cast<DataElementModel>().ToList();
                this.CurrentPersonalityModel.ValidateDataElementName(this, pModel, 8);
                if (!CommonFunctionalities.IsInSupportedLanguage(Name))
                {
                    SetDataError("Name", (Translator.Translate.Translate("ToCheckLanguage")).ToString(), "Name");
                }
            }
        }

        /// <summary>
        /// Assigns the reference to child.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            foreach (var item in UnlicensedNetworks)
            {
                item.CurrentPersonalityModel = this.CurrentPersonalityModel;
                item.ParentModel = this;
                // Entries still get their owner and personality during import, and their rules run
                // either way; only their own reference pass is held back while _isImport is set.
                if (!this._isImport) 
                {
                    item.AssignReferenceOnID();
                }
                item.RunBusinessRule();
            }
        }

        /// <summary>
        /// validation of parent for actual value
        /// </summary>
        public override void ValidateChildElementsForParent()
        {
            if (this.CurrentPersonalityModel != null)
            {
                // Both summary errors are removed before any check, so each call rebuilds them
                // from the current children alone.
                this.RemoveError("ListItem");
                this.RemoveError("UnlicensedNetworks");
                if (ListItem.Count == 0)
                {
                    this.SetDataError("ListItem", (Translator.Translate.Translate("P25WANNetworksOneEntry")).ToString(), "ItemsCount");
                    // The early returns mean an empty ListItem or an over-limit total hides any
                    // per-entry error summary, including the one for UnlicensedNetworks.
                    return;
                }
                else if (ListItem.Count + UnlicensedNetworks.Count > P25WANsCountLimit)
                {
                    this.SetDataError("ListItem", (Translator.Translate.Translate("TryToExceedEntriesLimit512").ToString() + P25WANsCountLimit), "ItemsCount");
                    return;
                }
                else if ((ListItem).Any(a => a.HasError))
                {
                    this.SetDataError("ListItem", (Translator.Translate.Translate("ErrInEntries")).ToString(), "ItemsCount");
                }

                // Checked apart from the else-if chain above, so an error in an unlicensed entry
                // is reported even when ListItem also has errors.
                if ((UnlicensedNetworks).Any(a => a.HasError))
                {
                    this.SetDataError("UnlicensedNetworks", (Translator.Translate.Translate("ErrInEntries")).ToString(), "UnlicensedNetworks");
                }
            }
        }

        /// <summary>
        /// Gets the parent name.
        /// </summary>
        /// <returns></returns>
        public override string GetParentName()
        {
            return Name;
        }

        /// <summary>
        /// Gets or sets the List Item.
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("WAN Collection", 2, false, "", "Name")]
        [Field(FieldName = "Items Count", SupportedRadios = ErrorHandlingForRadios.None)]
        public override ObservableCollection<ChildDataElementModel> ListItem
        {
            get
            {
                // Created on first read, so the getter never returns null, even after null is
                // assigned through the setter.
                if (_listItem == null)
                {
                    _listItem = new ObservableCollection<ChildDataElementModel>();
                }

                return _listItem;
            }
            set
            {
                _listItem = value;
            }
        }

        /// <summary>
        /// Gets or sets the unlicensed Networks.
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Unlicensed WAN Collection", 3, false, "", "Name")]
        [Field(FieldName = "Items Count", SupportedRadios = ErrorHandlingForRadios.None)]
        public ObservableCollection<ChildDataElementModel> UnlicensedNetworks
        {
            get
            {
                if (_unlicensedList == null)
                {
                    _unlicensedList = new ObservableCollection<ChildDataElementModel>();
                }

                return _unlicensedList;
            }
            set
            {
                _unlicensedList = value;
            }
        }

        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            this.ValidateName(this);
            ValidateChildElementsForParent();
        }
    }
}
