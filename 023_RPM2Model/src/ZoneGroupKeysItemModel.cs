/*
 * Links one zone/group key row to a zone and to a channel or group within that zone, kept in two
 * forms: object references (SelectedZoneData, SelectedChannelData) and integer reference IDs
 * (SelectedZoneRef, SelectedChanGroupRef). Setting an object records its RefID; setting an ID
 * looks the object up in the current personality, the zone in ZonesList and the channel among that
 * zone's knobs. The zone must be resolved before the channel, because the channel lookup and
 * validation read the zone's KnobList. Validation raises errors when the zone has left the
 * personality or the channel has no matching knob whose system is set.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RPM2_Model
{
    /// <summary>
    /// Model to hold model data for ZoneGroupKeysItemModel
    /// </summary>
    public class ZoneGroupKeysItemModel : ChildDataElementModel
    {
        #region Fields
        private int _zoneID;
        private string _selectedZone;
        private string _selectedChannel;
        private ZoneModel _selectedZoneData;
        private ChildDataElementModel _selectedChannelData;
        #endregion

        public ZoneGroupKeysItemModel()
        {
            ElementName = "Zone/Group Keys";
            SetDefaultValues();
        }

        #region Public methods

        /// <summary>
        /// set default values
        /// </summary>
        public override void SetDefaultValues()
        {
            _zoneID = 0;
            _selectedZone = string.Empty;
            _selectedChannel = string.Empty;
            _selectedZoneData = null;
            _selectedChannelData = null;
        }

        public override void AssignReferenceOnID()
        {
            // Zone first, then channel: AssignSelectedChannelGroupOnRefID does nothing until
            // _selectedZoneData has been set from the zone reference.
            base.AssignReferenceOnID();
            AssignSelectedZoneOnRefID();
            AssignSelectedChannelGroupOnRefID();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Public property for zone ID.
        /// </summary>
        [CompareProperty("ZG", 1, false, "", "", false)]
        [Field(FieldName = "ZG", SupportedRadios = (ErrorHandlingForRadios)2047)]
        public int ZoneID
        {
            get { return _zoneID; }
            set { _zoneID = value; }
        }

        /// <summary>
        /// Public property for Selected zone. 
        /// </summary>
        [CompareProperty("Zone", 2, false, "", "", false)]
        [Field(FieldName = "Zone", SupportedRadios = (ErrorHandlingForRadios)2047)]
        public string SelectedZone
        {
            get { return _selectedZone; }
            set { _selectedZone = value; }
        }

        /// <summary>
        /// Public property for selected channel
        /// </summary>
        [CompareProperty("Channel/Group", 3, false, "", "", false)]
        [Field(FieldName = "Channel/Group", SupportedRadios = (ErrorHandlingForRadios)2047)]
        public string SelectedChannel
        {
            get { return _selectedChannel; }
            set { _selectedChannel = value; }
        }

        /// <summary>
        /// Gets and sets the selected zone
        /// </summary>
        [CompareProperty("ZoneData", 4, false, "", "", false)]
        [Field(FieldName = "ZoneData", SupportedRadios = (ErrorHandlingForRadios)2047)]
        public ZoneModel SelectedZoneData
        {
            get { return _selectedZoneData; }
            set
            {
                // The field is stored before the reference ID update and validation, because both
                // read it. A null zone gives a reference of 0.
                _selectedZoneData = value;
                RegisterEvent(value, _selectedZoneData, ValidateSelectedZone);
                AssignRefIdOnSelectedZone();
                ValidateSelectedZone();
            }
        }
        /// <summary>
        /// Gets and sets the selected chanel or group
        /// </summary>
        [CompareProperty("ChannelData", 5, false, "", "", false)]
        [Field(FieldName = "ChannelData", SupportedRadios = (ErrorHandlingForRadios)2047)]
        public ChildDataElementModel SelectedChannelData
        {
            get { return _selectedChannelData; }
            set
            {
                // Same pattern as SelectedZoneData: store the object, record its RefID (0 for
                // null), then validate it against the current zone's knobs.
                _selectedChannelData = value;
                RegisterEvent(value, _selectedChannelData, ValidateSelectedChannelGroup);
                AssignRefIdOnSelecteChannelGroup();
                ValidateSelectedChannelGroup();
            }
        }
       
        private int _selectedZoneRef;
        public int SelectedZoneRef
        {
            get
            {
                return _selectedZoneRef;
            }
            set
            {
                _selectedZoneRef = value;
                // Setting the ID re-resolves the zone object immediately when a personality is
                // attached. It does not re-resolve the channel; that needs SelectedChanGroupRef or
                // AssignReferenceOnID.
                AssignSelectedZoneOnRefID();
            }
        }

        private int _selectedChanGroupRef;
        public int SelectedChanGroupRef
        {
            get
            {
                return _selectedChanGroupRef;
            }
            set
            {
                _selectedChanGroupRef = value;
                AssignSelectedChannelGroupOnRefID();
            }
        }
        #endregion

        #region Validations

        /// <summary>
        /// Assigns Selected Zone On Reference ID
        /// </summary>
        public void AssignSelectedZoneOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // Takes the first zone whose RefID matches. With no match, or if that entry is not
                // a ZoneModel, the zone becomes null. For example, a reference of 7 against zones
                // with RefIDs 3 and 7 picks the second zone.
                List<DataElementModel> zonedata = CurrentPersonalityModel.ZonesList.Where(a => a.RefID == _selectedZoneRef).ToList();
                _selectedZoneData = zonedata.Count() > 0 ? zonedata[0] as ZoneModel : null;
                RegisterEvent(_selectedZoneData, null, ValidateSelectedZone);
                ValidateSelectedZone();
            }

        }
        /// <summary>
        /// Assigns Ref ID On Selected Zone
        /// </summary>
        void AssignRefIdOnSelectedZone()
        {
            _selectedZoneRef = (_selectedZoneData == null) ? 0 : _selectedZoneData.RefID;
        }
        /// <summary>
        /// Validates the Selected Zone
        /// </summary>
        void ValidateSelectedZone()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedZone", "", false, "");
                // A zone that was set but is no longer in ZonesList, for example after it was
                // removed from the personality, is dropped with a "zone required" error.
                if (_selectedZoneData != null && !CurrentPersonalityModel.ZonesList.Contains(_selectedZoneData))
                {
                    RegisterEvent(null, _selectedZoneData, ValidateSelectedZone);
                    SetDataError("SelectedZone", Translate.Translate("ZoneReqErrMsg").ToString(), "ZoneGrpKeysTableGrid", false, ""); 
                    // The zone is cleared before the channel, so the SelectedChannelData setter's
                    // validation sees no zone and adds no second error.
                    _selectedZoneData = null;
                    SelectedChannelData = null;
                }
            }
        }

        /// <summary>
        /// Validates the selected Channel group
        /// </summary>
        private void ValidateSelectedChannelGroup()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedChannel", "", false, "");
                SystemModel _selectedSystem = null;
                if (_selectedZoneData != null && _selectedChannelData != null)
                {                    
                    foreach (ZoneKnobModel knobModel in _selectedZoneData.KnobList)
                    {
                        // A knob matches only if it has a channel and agrees with the selected
                        // item on RefID, Order and Name; the first match supplies the system to
                        // check.
                        if (knobModel.SelectedChannel != null && knobModel.RefID == SelectedChannelData.RefID
                            && SelectedChannelData.Order == knobModel.Order
                            && SelectedChannelData.Name == knobModel.Name)
                        {
                            RegisterEvent(knobModel, knobModel, ValidateSelectedChannelGroup);
                            _selectedSystem = knobModel.SelectedSystem;
                            break;
                        }
                    }
                    // If no knob matched, or the matched knob's system has no SystemsSet, the
                    // channel is cleared and reported as required.
                    if (_selectedSystem == null || (_selectedSystem != null && _selectedSystem.SystemsSet == null))
                    {
                        _selectedChannelData = null;
                        SetDataError("SelectedChannel", String.Format(Translate.Translate("ZoneChannelGroupRequiredErrMsg").ToString()),
                            "ZoneGrpKeysTableGrid", false, "");                     
                    }
                }
                else if(_selectedZoneData != null)
                {
                    // A zone with no channel is also an error. When no zone is selected, no
                    // channel error is raised at all.
                    SetDataError("SelectedChannel", String.Format(Translate.Translate("ZoneChannelGroupRequiredErrMsg").ToString()),
                            "ZoneGrpKeysTableGrid", false, ""); 
                }
            }
        }
        /// <summary>
        /// Assigns Ref ID on Selected Channel Group
        /// </summary>
        public void AssignRefIdOnSelecteChannelGroup()
        {
            _selectedChanGroupRef = (_selectedChannelData == null) ? 0 : _selectedChannelData.RefID;
        }
        /// <summary>
        /// Assigns Selected Channel Group On RefID
        /// </summary>
        public void AssignSelectedChannelGroupOnRefID()
        {
            // With no personality, no zone or an empty knob list, the current channel object is
            // left unchanged.
            if (CurrentPersonalityModel != null && _selectedZoneData != null && _selectedZoneData.KnobList.Any())
            {
                // Cast throws InvalidCastException if any knob entry is not a ZoneKnobModel. The
                // first knob that has a channel and whose RefID equals _selectedChanGroupRef is
                // picked. If none matches, the channel becomes null, and validation then raises
                // the "channel required" error.
                List<ZoneKnobModel> knobList = _selectedZoneData.KnobList.Cast<ZoneKnobModel>().Where(a => a.SelectedChannel != null &&
                    a.RefID == _selectedChanGroupRef).ToList();
                _selectedChannelData = knobList.Count() > 0 ? knobList[0] : null;
                RegisterEvent(_selectedChannelData, null, ValidateSelectedChannelGroup);
                ValidateSelectedChannelGroup();
            }
        }
        #endregion
    }
}
