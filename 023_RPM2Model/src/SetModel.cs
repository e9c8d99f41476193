/*
 * Holds one set of channels, groups, calls or entries for a personality, along with its flags,
 * dates, global file path and radio name, and validates the child list against the set's Type.
 * ValidateChildElementsForParent picks one branch by Type. Each branch clears the earlier list
 * error and then records at most one new error: an empty list, too many items, or a child that
 * carries its own error. ActionOnRadioChange stores the active radio name and reruns that
 * validation only for sets in the personality's SetList. ValidateCustomScanForVoteScan clears
 * custom scan channel selections whose chosen system belongs to this set.
 */
namespace RPM2_Model
{
    #region using

    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Yaml.Serialization;

    using Jalvelin.PersonalityComparer.ModelComparer;

    using RPM2_Utilities;
    using static RPM2_Utilities.Translator;


    #endregion using

    public class SetModel : DataElementModel
    {
        #region Data

        private bool _isEdited;
        private bool _isHidden;
        private bool _scope;

        private ModelSetType _type;

        private string _createdDate;

        private string _modifiedDate;

        private ObservableCollection<ChildDataElementModel> _listOfChannelOrGroup;

        private string _globalFilePath;
        /// <summary>
        /// Nothing in this class writes a non-zero value here, so the over-limit branches of
        /// ValidateChildElementsForParent only fire when a derived type overrides
        /// MaxChannelOrGroupCount.
        /// </summary>
        private int _maxChannelOrGroupCount = 0;
        private System.DateTime _gsFileDateTime; 
        private string _selectedRadioforGlobal;
        #endregion Data

        #region Constructor

        public SetModel()
        {
            _scope = false;
            _maxChannelOrGroupCount = 0;
        }

        /// <summary>
        /// Scope is set to false here whatever the source model holds.
        /// </summary>
        public SetModel(SetModel model)
            : base(model)
        {
            _scope = false;
        }

        #endregion Constructor

        #region Properties

        [DefaultValue(false)]
        public bool Scope
        {
            get
            {
                return _scope;
            }
            set
            {
                _scope = value;
            }
        }

        public bool IsEdited
        {
            get
            {
                return _isEdited;
            }
            set
            {
                _isEdited = value;
            }
        }

        public ModelSetType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        [Field(FieldName = "Items Count", SupportedRadios = ErrorHandlingForRadios.None)]
        [CompareProperty("Channel Options", 12, false, "", "Order", true)]
        public ObservableCollection<ChildDataElementModel> ListOfChannelOrGroup
        {
            // The list is created empty on first read, so validation and callers never get null
            // through this property. Assigning null makes the next read create a fresh empty list.
            get
            {
                if (_listOfChannelOrGroup == null)
                {
                    _listOfChannelOrGroup = new ObservableCollection<ChildDataElementModel>();
                }

                return _listOfChannelOrGroup;
            }
            set
            {
                _listOfChannelOrGroup = value;
            }
        }

        [DefaultValue(false)]
        public bool IsHidden
        {
            get
            {
                return _isHidden;
            }
            set
            {
                _isHidden = value;
            }
        }

        /// <summary>
        /// The validation treats 0 or less as "no limit", because each over-limit test first
        /// requires this value to be positive.
        /// </summary>
        public virtual int MaxChannelOrGroupCount
        {
            get
            {
                return _maxChannelOrGroupCount;
            }
        }

        public string CreatedDate
        {
            get
            {
                return _createdDate;
            }
            set
            {
                _createdDate = value;
            }
        }

        public string ModifiedDate
        {
            get
            {
                return _modifiedDate;
            }
            set
            {
                _modifiedDate = value;
            }
        }
        public System.DateTime GsFileDateTime
        {
            get { return _gsFileDateTime; }
            set { _gsFileDateTime = value; }
        }
        public string GlobalFilePath
        {
            get
            {
                return _globalFilePath;
            }
            set
            {
                _globalFilePath = value;
            }
        }
        public string SelectedRadioforGlobal
        {
            get
            {
                return _selectedRadioforGlobal;
            }
            set
            {
                _selectedRadioforGlobal = value;
            }
        }
        #endregion Properties

        #region function

        /// <summary>
        /// This expects CurrentPersonalityModel and its synopsis to be set. The radio name is
        /// recorded for any set, but validation runs only when this exact instance is in the
        /// personality's SetList, so a detached copy is not validated.
        /// </summary>
        public override void ActionOnRadioChange()
        {
            SelectedRadioforGlobal = this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioName;
            if (this.CurrentPersonalityModel.SetList.Where(a => a == this).Any())
            {
                ValidateChildElementsForParent();
            }
        }

        /// <summary>
        /// Each Type branch removes the previous list error and then tests in a fixed order, so
        /// only the first failing rule is reported: empty list, count above a positive
        /// MaxChannelOrGroupCount, then any child with HasError. Example: with a limit of 16 and 18
        /// items, the over-limit message is set and child errors are not looked at.
        /// </summary>
        public override void ValidateChildElementsForParent()
        {
            if (Type == ModelSetType.PHONE)
            {
                RemoveError("ListOfChannelOrGroup");

                if (ListOfChannelOrGroup.Count == 0)
                {
                    SetDataError("ListOfChannelOrGroup", Translate.Translate("SetOneCall").ToString(), "ItemsCount");
                }
                else if (MaxChannelOrGroupCount > 0 && ListOfChannelOrGroup.Count > MaxChannelOrGroupCount)
                {
                    SetDataError("ListOfChannelOrGroup", Translate.Translate("SetMaxCall").ToString(), "ItemsCount");
                }
                else if (ListOfChannelOrGroup.Any(a => a.HasError))
                {
                    SetDataError("ListOfChannelOrGroup", Translate.Translate("ErrorInPhoneCallItem").ToString(), "ItemsCount");
                }
            }
            else if (Type == ModelSetType.ICALL)
            {
                RemoveError("ListOfChannelOrGroup");
                if (ListOfChannelOrGroup.Count == 0)
                {
                    SetDataError("ListOfChannelOrGroup", Translate.Translate("SetOneCall").ToString(), "ItemsCount");
                }
                else if (MaxChannelOrGroupCount > 0 && ListOfChannelOrGroup.Count > MaxChannelOrGroupCount)
                {
                    SetDataError("ListOfChannelOrGroup", Translate.Translate("SetMaxCall").ToString(), "ItemsCount");
                    // Children beyond the limit are re-validated one by one. With a limit of 16
                    // and 18 calls, indices 16 and 17 are checked.
                    for (int i = MaxChannelOrGroupCount; i < ListOfChannelOrGroup.Count; i++)
                    {
                        ListOfChannelOrGroup[i].ValidateChildItem();
                    }
                }
                else
                {
                    // The erroring children are snapshotted first, so the loop runs over a fixed
                    // set while RemoveError changes their state. For each one the personality's
                    // error list records with an "Order" property, that error is removed, so an
                    // order clash alone does not flag the set. The HasError test below then sees
                    // only the errors that remain.
                    var ChildErrorIcallitem = ListOfChannelOrGroup.Where(a => a.HasError).ToList();

                    foreach (ChildDataElementModel instance in ChildErrorIcallitem)
                    {
                        if (CurrentPersonalityModel.ListOfError.ContainsKey(instance))
                        {
                            if (CurrentPersonalityModel.ListOfError[instance].Any(a => a.PropertyName == "Order"))
                            {
                                instance.RemoveError("Order");
                            }
                        }
                    }

                    if (ListOfChannelOrGroup.Any(a => a.HasError))
                    {
                        SetDataError("ListOfChannelOrGroup", Translate.Translate("ErrorInIndiCallItem").ToString(), "ItemsCount");
                    }
                }
            }
            else if ((int)Type == (int)ModelSetType.EGROUP || (int)Type == (int)ModelSetType.EAGROUP
                || (int)Type == (int)ModelSetType.P25GROUP)
            {
                RemoveError("ListOfChannelOrGroup");
                // Only EGROUP and EAGROUP tag the error with eType. P25GROUP leaves it at None,
                // and the other branches use the overload without this argument.
                ErrorHandlingForRadios supportedRadios = ErrorHandlingForRadios.None;
                if ((int)Type == (int)ModelSetType.EGROUP || (int)Type == (int)ModelSetType.EAGROUP)
                {
                    supportedRadios = ErrorHandlingForRadios.eType;
                }

                if (ListOfChannelOrGroup.Count == 0)
                {
                    SetDataError("ListOfChannelOrGroup", Translate.Translate("SetOneGrp").ToString(), "ItemsCount", supportedRadios);
                }
                else if (MaxChannelOrGroupCount > 0 && ListOfChannelOrGroup.Count > MaxChannelOrGroupCount)
                {
                    // This message is built from a literal plus the limit instead of a translation
                    // key; a limit of 8 ends the text with "Max Channels/ Groups are 8".
                    SetDataError("ListOfChannelOrGroup", "Channels/ Groups are exceeded for this Radio Type. Max Channels/ Groups are " + MaxChannelOrGroupCount, "ItemsCount", supportedRadios);
                }
                else if (ListOfChannelOrGroup.Any(a => a.HasError))
                {
                    SetDataError("ListOfChannelOrGroup", Translate.Translate("ErrorInGroupItem").ToString(), "ItemsCount", supportedRadios);
                }
            }
            else if (Type == ModelSetType.IDEN)
            {
                RemoveError("ListOfChannelOrGroup");
                if (ListOfChannelOrGroup.Count == 0)
                {
                    SetDataError("ListOfChannelOrGroup", Translate.Translate("SetOneEntry").ToString(), "ItemsCount");
                }
                else if (MaxChannelOrGroupCount > 0 && ListOfChannelOrGroup.Count > MaxChannelOrGroupCount)
                {
                    SetDataError("ListOfChannelOrGroup", "Channels/ Groups are exceeded for this Radio Type. Max Channels/ Groups are " + MaxChannelOrGroupCount, "ItemsCount");
                }
                else if (ListOfChannelOrGroup.Any(a => a.HasError))
                {
                    SetDataError("ListOfChannelOrGroup", Translate.Translate("ErrInIDENEntries").ToString(), "ItemsCount");
                }
            }
            else
            {
                RemoveError("ListOfChannelOrGroup");
                if (ListOfChannelOrGroup.Count == 0)
                {
                    SetDataError("ListOfChannelOrGroup", Translate.Translate("Setonech").ToString(), "ItemsCount");
                }
                else if (MaxChannelOrGroupCount > 0 && ListOfChannelOrGroup.Count > MaxChannelOrGroupCount)
                {
                    SetDataError("ListOfChannelOrGroup", "Channels/ Groups are exceeded for this Radio Type. Max Channels/ Groups are " + MaxChannelOrGroupCount, "ItemsCount");
                }
                else if (ListOfChannelOrGroup.Any(a => a.HasError))
                {
                    SetDataError("ListOfChannelOrGroup", Translate.Translate("ErrorInCha").ToString(), "ItemsCount");
                }
            }
        }

        /// <summary>
        /// This does nothing in this class; overriding types supply the behaviour.
        /// </summary>
        public virtual void AssignDuplicateChannelReference()
        {
        }

        /// <summary>
        /// Validate Custom Scanlist
        /// </summary>
        public void ValidateCustomScanForVoteScan()
        {
            // The method runs only when a personality with at least one system exists, and it
            // returns early if there is no custom scan option or that option has no lists. Every
            // custom scan channel whose selected system's SystemsSet is this set gets its
            // selection cleared. The casts assume CustomScanModel entries and
            // CustomScanChannelModel channels, and the ToList calls iterate over copies while the
            // selections change.
            if (CurrentPersonalityModel != null && CurrentPersonalityModel.SystemsList != null && CurrentPersonalityModel.SystemsList.Count > 0)
            {
                CustomScanOptionModel customScanListOptionModel = CurrentPersonalityModel.GetOption<CustomScanOptionModel>(ViewModelEnum.CustomScan);
                if (customScanListOptionModel == null)
                {
                    return;
                }

                if (!customScanListOptionModel.CustomScanList.Any())
                {
                    return;
                }

                customScanListOptionModel.CustomScanList.ToList().ForEach(a =>
                {
                    ((CustomScanModel)a).ChannelCollections.ToList().Where(b => ((CustomScanChannelModel)b).SelectedSystem != null && ((CustomScanChannelModel)b).SelectedSystem.SystemsSet == this).ToList().ForEach(c =>
                        {
                            ((CustomScanChannelModel)c).SelectedSystem = null;
                        });
                });
            }
        }

        #endregion function

        /// <summary>
        /// Order by List of Channel or Group
        /// </summary>
        /// <returns>Order By List of Channel or Group</returns>
        public List<ChildDataElementModel> OrderByListOfChannelOrGroup()
        {
                // Reads the property, so an unset list gives an empty result; items come back
                // sorted by Order.
                return ListOfChannelOrGroup.OrderBy(obj => obj.Order).ToList();
        }
    }
}
