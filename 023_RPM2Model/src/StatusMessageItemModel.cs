/*
 * Holds one row of the status grid or the message grid under "Status/Message Options": a text
 * alpha and a numeric id. The IsStatus flag decides which grid and which field label ("Status ID",
 * "Message Alpha", and so on) each error is reported against. Each validation writes that label
 * into the shared OverRideFieldName before it clears or sets errors. Changing Alpha or Id checks
 * the row itself, then has the parent StatusMessageModel check ids across both grids, then
 * refreshes the text cached on programmable buttons that point at this id. Every check is skipped
 * while CurrentPersonalityModel is null.
 */
using System.Collections.Generic;
using System.Linq;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.ComponentModel;
using RPM2_Utilities;

namespace RPM2_Model
{
    public class StatusMessageItemModel:ChildDataElementModel
    {
        #region CONSTANTS

        /// <summary>
        /// Inclusive bounds passed to BRule.ValidateUnitId for both status ids and message ids.
        /// </summary>
        private const int ID_MIN = 1;
        private const int ID_MAX = 247;

        #endregion
        private string _alpha;
        private int _id;
        private bool _isStatus;
        /// <summary>
        /// Label set by the validation methods just before each RemoveError or SetDataError, so
        /// errors appear under the status or message name of the field. Its last value reflects
        /// whichever method ran most recently.
        /// </summary>
        public string OverRideFieldName;
        
        public StatusMessageItemModel():base()
        {
            ElementName = "Status/Message Options";
            SetDefaultValues();
        }

        #region Public Properties

        /// <summary>
        /// Used to Dispaly Alpha
        /// </summary>
        [CompareProperty("Alpha", 2, false, "", "", false)]
        [Field(FieldName = "Alpha", SupportedRadios = ErrorHandlingForRadios.NoErrorForStandardRadios)]
        [DefaultValue("")]        
        public string Alpha
        {
            get { return _alpha; }
            // Order matters here: the row's own alpha and id errors are settled first, then the
            // cross-grid duplicate check runs, then button text is refreshed from the current
            // alpha.
            set
            {
                _alpha = value;
                ValidateAlpha();
                ValidateId();
                ValidateDuplicateId();
                ValidateProgrammableButton();
            }
        }

        /// <summary>
        /// Used to Dispaly Id
        /// </summary>
        [CompareProperty("ID", 3, false, "", "", false)]
        [Field(FieldName = "Id", SupportedRadios = ErrorHandlingForRadios.NoErrorForStandardRadios)]
        [DefaultValue(1)]
        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                ValidateId();
                ValidateDuplicateId();
                ValidateProgrammableButton();
            }
        }

        /// <summary>
        /// The setter runs no validation, and every check reads the flag at the time it runs.
        /// IsStatus should therefore be set before Alpha or Id, or the errors from those setters
        /// land on the other grid's label.
        /// </summary>
        public bool IsStatus
        {
            get { return _isStatus; }
            set
            {
                _isStatus = value;
            }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// ID should be in specific range based on Status and Message
        /// </summary>
        public void ValidateId()
        {
            // Both branches clear the previous Id errors under their own label and then apply the
            // same 1 to 247 check. They differ only in the label and the grid named in the error.
            // For example, an id of 0 or 248 sets "StatusIdToolTip" on the StatusGrid for a status
            // row.
            if (CurrentPersonalityModel != null)
            {
                if (_isStatus == true)
                {
                    OverRideFieldName = "Status ID";
                    //Remove all the previously added Errors                    
                    this.RemoveError("Id", "", false, OverRideFieldName);

                    //ID Should not be out of range from 1 to 247
                    if (!BRule.ValidateUnitId(this._id, StatusMessageItemModel.ID_MIN, StatusMessageItemModel.ID_MAX))
                    {
                        SetDataError("Id", string.Format(Translator.Translate.Translate("StatusIdToolTip").ToString()), "StatusGrid", false, OverRideFieldName);
                        ValidateProgrammableButton();
                    }
                }
                else
                {
                    OverRideFieldName = "Message ID";
                    //Remove all the previously added Errors
                    this.RemoveError("Id", "", false, OverRideFieldName);
                    //ID Should not be out of range from 1 to 247
                    if (!BRule.ValidateUnitId(this._id, StatusMessageItemModel.ID_MIN, StatusMessageItemModel.ID_MAX))
                    {
                        SetDataError("Id", string.Format(Translator.Translate.Translate("StatusIdToolTip").ToString()), "MessageGrid", false, OverRideFieldName);
                        ValidateProgrammableButton();
                    }
                }
                
            }
        }

        public void ValidateAlpha()
        {
            // Clears Alpha errors both with and without the override label, so errors recorded
            // under either form are removed.
            if (CurrentPersonalityModel != null)
            {
                //Remove all the previously added Errors
                this.RemoveError("Alpha", "", false);

                if (_isStatus == true)
                {
                    OverRideFieldName = "Status Alpha";
                    //Remove all the previously added Errors
                    this.RemoveError("Alpha", "", false, OverRideFieldName);

                    //Alpha should be in a supported language
                    if (!CommonFunctionalities.IsInSupportedLanguage(_alpha))
                    {
                        SetDataError("Alpha", Translator.Translate.Translate("ToCheckLanguage").ToString(), "StatusGrid", false, OverRideFieldName);
                        return;
                    }

                    //Alpha Length should not exceed the allowed name length
                    if(_alpha != null)
                    {
                        if (_alpha.Length > CommonFunctionalities.NameLength)
                        {
                            SetDataError("Alpha", string.Format(Translator.Translate.Translate("ChannelNameLength").ToString()), "StatusGrid", false, OverRideFieldName);
                            ValidateProgrammableButton();
                        }
                    }
                }
                else
                {
                    OverRideFieldName = "Message Alpha";
                    //Remove all the previously added Errors
                    this.RemoveError("Alpha", "", false, OverRideFieldName);

                    //Alpha should be in a supported language
                    if (!CommonFunctionalities.IsInSupportedLanguage(_alpha))
                    {
                        SetDataError("Alpha", Translator.Translate.Translate("ToCheckLanguage").ToString(), "MessageGrid", false, OverRideFieldName);
                        return;
                    }

                    //Alpha Length should not exceed the allowed name length
                    if(_alpha!=null)
                    {
                        if (_alpha.Length > CommonFunctionalities.NameLength)
                        {
                            SetDataError("Alpha", string.Format(Translator.Translate.Translate("ChannelNameLength").ToString()), "MessageGrid", false, OverRideFieldName);
                            ValidateProgrammableButton();
                        }
                    }
                   
                }
            }
        }

        public void ValidateProgrammableButton()
        {
            if (this.CurrentPersonalityModel != null)
            {
                // Reads both the standard and the mobile programmable-button options. Either one
                // may be absent, and a missing option is simply skipped.
                var programMobileModel = this.CurrentPersonalityModel.GetOption<EclipseProgrammableButtonModel>(ViewModelEnum.EclipseProgrammableButton);

                //For  Mobile
                var programModel = CurrentPersonalityModel.GetOption<EclipseProgrammableMobileButtonModel>(ViewModelEnum.EclipseProgrammableMobileButton);

                if(programMobileModel!=null)
                {
                    // For each button set to StatusHsdb or StatusMessage whose selected item has
                    // this row's id, ExtraData is copied from the selected item's Alpha. The copy
                    // comes from that selected item, not from this row.
                    foreach (EclipseProgrammableModel prog in programMobileModel.EclipseProgButtonsList)
                    {
                        if (prog.SelectedOpcode == ButtonFuncType.StatusHsdb || prog.SelectedOpcode == ButtonFuncType.StatusMessage)
                        {
                            if (prog.SelectedStatusMessage != null && prog.SelectedStatusMessage.Id == this.Id)
                            {
                                prog.ExtraData = prog.SelectedStatusMessage.Alpha;
                            }
                        }
                    }
                }
                
                if(programModel!=null)
                {
                    foreach (EclipseProgrammableMobileModel prog in programModel.EclipseProgButtonsList)
                    {
                        if (prog.SelectedOpcode == ButtonMobFuncType.StatusHsdb || prog.SelectedOpcode == ButtonMobFuncType.StatusMessage)
                        {
                            if (prog.SelectedStatusMessage != null && prog.SelectedStatusMessage.Id == this.Id)
                            {
                                prog.ExtraData = prog.SelectedStatusMessage.Alpha;
                            }
                        }
                    }
                }
               
            }
        }

        public override string GetAdditionalString()
        {
            // Appends the row position to error text, for example " for Status #3" for the status
            // row with Order 3.
            if (_isStatus == true)
            {
                return " for Status #" + Order;
            }
            else
            {
                return " for Message #" + Order;
            }

        }

        internal override void ValidateAdditionalString()
        {
            // Asks the personality model to refresh this row's error details, so the error text
            // picks up the new Order.
            if (this.CurrentPersonalityModel != null)
            {
                this.CurrentPersonalityModel.RaiseUpdateErrorDetails(this);
            }
        }

        /// <summary>
        /// Id 1 matches the DefaultValue attribute. IsStatus is not reset, so a row keeps its grid.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _id = 1;
            _alpha = string.Empty;
            OverRideFieldName = "";
        }

        /// <summary>
        /// If the Order has been updated then we will Revalidate all the Related fields which
        /// need validation
        /// ID->Validate with include the ID Cross validation for Enabled and Disabled
        /// </summary>
        internal override void ValidateOrder()
        {
            // After a reorder, RunBusinessRule (and so ValidateId) re-runs on every item in the
            // model's Status list, and then the duplicate check runs once from this row. The model
            // is fetched through CreateOption rather than through ParentModel.
            if (this.CurrentPersonalityModel != null)
            {
                StatusMessageModel model = this.CurrentPersonalityModel.CreateOption<StatusMessageModel>(ViewModelEnum.StatusMessage);

                List<StatusMessageItemModel> StatusMessageListOfAllStatusMessage = model.Status.Cast<StatusMessageItemModel>().ToList();

                StatusMessageListOfAllStatusMessage.ForEach(a =>
                {
                    a.RunBusinessRule();
                }
                );

                ValidateDuplicateId();

            }
        }

        public override void RunBusinessRule()
        {
            // Re-validates only the id. Alpha is checked only when it is set or when ValidateAlpha
            // is called.
            base.RunBusinessRule();
            ValidateId();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Lets the parent model check the ids of both grids for duplicates
        /// </summary>
        public void ValidateDuplicateId()
        {
            // The parent checks ids in both grids and calls DuplicateNameSetError on the rows that
            // clash.
            if (CurrentPersonalityModel != null)
            {
                (ParentModel as StatusMessageModel).ValidateDuplicateId();
            }
        }

        /// <summary>
        /// If any Duplicate is Found Error will be Display as per this function
        /// </summary>
        /// <param name="isError"></param>
        /// <param name="isStatus"></param>
        /// <param name="bothTableHaveSameValue"></param>
        public void DuplicateNameSetError(bool isError, bool isStatus, bool bothTableHaveSameValue=false)
        {
            // Adds an error only when isError is true. A clash between the two tables is always
            // reported on the StatusGrid under "Status ID", whatever isStatus is; otherwise
            // isStatus chooses the grid and label.
            if (CurrentPersonalityModel != null && isError)
            {
                if (bothTableHaveSameValue)
                {
                    OverRideFieldName = "Status ID";
                    SetDataError("Id", string.Format(Translator.Translate.Translate("TwoTableDupMsg").ToString()), "StatusGrid", false, OverRideFieldName);
                }
                else
                {
                    if (isStatus)
                    {
                        OverRideFieldName = "Status ID";
                        SetDataError("Id", string.Format(Translator.Translate.Translate("IdDupmsg").ToString()), "StatusGrid", false, OverRideFieldName);
                    }
                    else
                    {
                        OverRideFieldName = "Message ID";
                        SetDataError("Id", string.Format(Translator.Translate.Translate("IdDupmsg").ToString()), "MessageGrid", false, OverRideFieldName);
                    }
                }
            }

        }
        #endregion

        public override string GetParentName()
        {
            // Shows the alpha text when it is present, and falls back to the element name when it
            // is null or empty.
            if (!string.IsNullOrEmpty(Alpha))
                return Alpha;
            else
                return ElementName;
        }
    }
}
