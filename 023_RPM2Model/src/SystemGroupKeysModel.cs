/*
 * Holds the desktop fixed volume and a list of system/group keys, and keeps both in step with the
 * desktop options model. SetDefaultValues, or the first read of the list, builds it with sixteen
 * SystemGroupKeyModel entries, and assigning a new list passes it on to the desktop options. A
 * volume change is range-checked for two tablet radios and then copied to the desktop options.
 * Reference resolution and business rules are forwarded to every key in the list.
 */
namespace RPM2_Model
{
    #region namespace

    using System;
    using System.Collections.ObjectModel;
    using System.Yaml.Serialization;

    using Jalvelin.PersonalityComparer.ModelComparer;

    using RPM2_Utilities;
    using static RPM2_Utilities.Translator;


    #endregion namespace

    /// <summary>
    /// System/GroupModel Keys Model
    /// </summary>
    public class SystemGroupKeysModel : OptionsBase
    {
        #region Data

        private string _desktopfixedvolume;
        private ObservableCollection<ChildDataElementModel> _systemGroupList;

        #endregion Data

        #region Constructor

        /// <summary>
        /// constructor of System/GroupModel keys
        /// </summary>
        public SystemGroupKeysModel()
        {
            ElementName = "System Group Key Options";
        }

        #endregion Constructor

        #region Function

        /// <summary>
        /// Set default value
        /// </summary>
        public override void SetDefaultValues()
        {
            // This needs CurrentPersonalityModel to be set, because each of the 16 keys is added
            // through it. The volume field is written directly, so no validation runs here.
            base.SetDefaultValues();
            _desktopfixedvolume = "8";
            _systemGroupList = new ObservableCollection<ChildDataElementModel>();
            for (int i = 0; i < 16; i++)
            {
                CurrentPersonalityModel.AddCollections<SystemGroupKeyModel>(this, _systemGroupList);
            }
        }

        #endregion Function

        #region Property

        /// <summary>
        /// Desktop Fixed Volume
        /// </summary>
        [Field(FieldName = "Long Name", SupportedRadios = ErrorHandlingForRadios.hiloIdenDualMrkDeskTablet)]
        [CompareProperty("Desktop Fixed Volume", 2, false, "", "", false)]
        public string DesktopFixedVolume
        {
            get
            {
                return _desktopfixedvolume;
            }
            set
            {
                _desktopfixedvolume = value;
                ValidateDesktopFixedVolume();
            }
        }

        [CompareProperty("System/Group Keys", 1, false, "", "Order", false)]
        public ObservableCollection<ChildDataElementModel> SystemGroupList
        {
            get
            {
                // A missing list is filled lazily with the same 16 keys as SetDefaultValues, which
                // again needs CurrentPersonalityModel to be set.
                if (_systemGroupList == null)
                {
                    _systemGroupList = new ObservableCollection<ChildDataElementModel>();
                    for (int i = 0; i < 16; i++)
                    {
                        CurrentPersonalityModel.AddCollections<SystemGroupKeyModel>(this, _systemGroupList);
                    }
                }

                return _systemGroupList;
            }
            set
            {
                _systemGroupList = value;
                if (CurrentPersonalityModel != null)
                {
                    var desktopOptionVM = CurrentPersonalityModel.GetOption<DesktopOptionsModel>(ViewModelEnum.DesktopOptions);

                    // The reference check skips the assignment when the desktop options already
                    // hold this list, so both models end up referencing the same list object.
                    if (desktopOptionVM != null && desktopOptionVM.SystemGroupList != _systemGroupList)
                    {
                        desktopOptionVM.SystemGroupList = _systemGroupList;
                    }
                }
            }
        }

        #endregion Property

        #region Function

        /// <summary>
        /// validate fixed volume
        /// </summary>
        public void ValidateDesktopFixedVolume()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("DesktopFixedVolume");

                // The numeric and range checks apply only to the MobileTablet051 and LGMTablet052
                // radios. For other radios the old error is still removed and no new error is set.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.MobileTablet051) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.LGMTablet052))
                {
                    if (BRule.ValidateOnlyNumericsForFloatValue(_desktopfixedvolume))
                    {
                        // The allowed range is 0 to 40 inclusive. Example: "8" passes and "45"
                        // sets the range error, while text that the numeric check rejects gets the
                        // plain "Enter Numeric value" message.
                        double valueVolume = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_desktopfixedvolume));
                        if ((valueVolume < 0) || (valueVolume > 40))
                        {
                            SetDataError("DesktopFixedVolume", string.Format(Translate.Translate("DesktopValidrange").ToString(), new object[] { }), "txtDesktopfixedvolume");
                        }
                    }
                    else
                    {
                        SetDataError("DesktopFixedVolume", "Enter Numeric value", "txtDesktopfixedvolume");
                    }
                }

                // The value is copied across even when it has just failed validation. This lookup
                // uses ViewModelEnum.GenDesktop, whereas the list setter uses
                // ViewModelEnum.DesktopOptions.
                var desktopOptionVM = CurrentPersonalityModel.GetOption<DesktopOptionsModel>(ViewModelEnum.GenDesktop);
                if (desktopOptionVM != null)
                {
                    if (desktopOptionVM.DesktopFixedVolume != _desktopfixedvolume)
                    {
                        desktopOptionVM.DesktopFixedVolume = _desktopfixedvolume;
                    }
                }
            }
        }

        /// <summary>
        /// Action on Radio Change set
        /// </summary>
        public override void ActionOnRadioChange()
        {
            base.ActionOnRadioChange();
            this.ValidateDesktopFixedVolume();
        }

        /// <summary>
        /// Assign reference On ID
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();

            // Each key receives the personality and this parent before it resolves its refs,
            // because a key only looks up its system and channel when CurrentPersonalityModel is
            // set.
            foreach (ChildDataElementModel sysGrp in _systemGroupList)
            {
                sysGrp.CurrentPersonalityModel = CurrentPersonalityModel;
                sysGrp.ParentModel = this;
                sysGrp.AssignReferenceOnID();
            }
        }

        /// <summary>
        /// Run Business Rule for setting limit for each entities
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();

            // The volume check sits inside the loop, so with 16 keys it runs 16 times, and with an
            // empty list it does not run at all.
            foreach (var sysGrp in _systemGroupList)
            {
                sysGrp.RunBusinessRule();
                this.ValidateDesktopFixedVolume();
            }
        }

        #endregion Function
    }
}
