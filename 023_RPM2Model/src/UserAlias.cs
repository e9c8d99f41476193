/*
 * Defines the user alias list grid, tagged with the USERALIAS list type, and the alias list it
 * holds. Each alias list keeps its entries in a lazily created collection and checks its name
 * against every list in that grid through the current personality model. After the base rules it
 * checks for an empty list, for more entries than the shared count limit, and for any faulty
 * entry, in that order. Each of these sets one translated error on ListItem, and only the first
 * match is reported.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using static RPM2_Utilities.CommonFunctionalities;

namespace RPM2_Model
{
    /// <summary>
    /// User Alias Grid Model
    /// </summary>
    public class UserAliasListGridModel : ListBaseModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UserAliasListGridModel()
        {
            ElementName = Translate.Translate("UserAliasList").ToString();
            // This list type is the key that ValidateName uses to find the grid again through the
            // personality model.
            ListType = ModelListType.USERALIAS;
        }
    }

    /// <summary>
    /// User Alias List
    /// </summary>
    public class UserAliasListModel : ListChildModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UserAliasListModel()
        {
            ElementName = Translate.Translate("UserAliasList").ToString();
        }

        #region Property

        /// <summary>
        /// Backing fields
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _listItem;

        /// <summary>
        /// Collection of Aliases
        /// </summary>
        [CompareProperty("User Alias Collection", 2, arrangeAs: "Name")]
        [Field(FieldName = "Items Count", SupportedRadios = ErrorHandlingForRadios.All)]
        public override ObservableCollection<ChildDataElementModel> ListItem
        {
            get
            {
                if (_listItem == null)
                {
                    // Creating the collection on first read lets the count checks below use
                    // ListItem without a null test.
                    _listItem = new ObservableCollection<ChildDataElementModel>();
                }
                return _listItem;
            }
            set
            {
                _listItem = value;
            }
        }
        #endregion
        #region Method

        /// <summary>
        /// Method to validate name
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Option"></param>
        public override void ValidateName<T>(T Option)
        {
            if (CurrentPersonalityModel != null)
            {
                // Every alias list in the grid is gathered as a DataElementModel, so this list's
                // name can be checked against all of them, under the Security_Alias_Lists view id.
                List<DataElementModel> dataElements = CurrentPersonalityModel.GetList<UserAliasListGridModel>(ModelListType.USERALIAS).ListCollection.Cast<DataElementModel>().ToList();
                CurrentPersonalityModel.ValidateDataElementName(this, dataElements, (int)RPM2_Utilities.ViewModelEnum.Security_Alias_Lists);
            }
        }

        /// <summary>
        /// Method to Validate Child Elements
        /// </summary>
        public override void ValidateChildElementsForParent()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ListItem");
                // An empty list is reported and the method returns, so no other ListItem error can
                // replace this one.
                if (ListItem.Count == 0)
                {
                    SetDataError("ListItem", Translate.Translate("AliasListOneEntry").ToString(), "ItemsCount");
                    return;
                }
                // The limit applies only when it is positive. With a limit of 100, 101 entries
                // give the message with "100" appended.
                if (UserAliasCountLimit > 0 && ListItem.Count > UserAliasCountLimit)
                {
                    SetDataError("ListItem", Translate.Translate("TryToExceedEntriesLimit3000").ToString() + UserAliasCountLimit, "ItemsCount");
                    return;
                }
                // Any single entry that carries an error marks the whole list, with no count or
                // position given.
                if (ListItem.Any(a => a.HasError))
                {
                    SetDataError("ListItem", Translate.Translate("ErrorinAlias").ToString(), "ItemsCount");
                }
            }
        }

        /// <summary>
        ///  Method to Run Business Rule
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            // The parent-level checks run after the base rules.
            ValidateChildElementsForParent();
        }

        /// <summary>
        /// Get the Parent name
        /// </summary>
        public override string GetParentName()
        {
            // Uses the list's own Name rather than ElementName, so references point at the
            // specific list.
            return Name;
        }

        #endregion

        /// <summary>
        /// UserAliasCount limit
        /// </summary>
        public static readonly int UserAliasCountLimit = CommonFunctionalities.MaxUserAliasCount;
   }
}
