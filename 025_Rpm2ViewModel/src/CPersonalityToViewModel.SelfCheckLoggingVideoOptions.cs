/*
 * Moves four option blocks (self-check, VR mobile, event logging and video settings) between the
 * native personality structure reached through `_cPersonality` and the managed side. The shared
 * `_convertPers` flag chooses the direction. When it is set, each native block is read into
 * `_personalityViewModel`. Otherwise each option is read from `_personalityModel` through a
 * freshly built view model wrapper, written field by field into the native block, and committed
 * with `setOption`. Helper methods scale percentages, map language preference strings in the same
 * two directions, and look up systems and channels by name or by position. Conversion failures are
 * passed to `ThrowErrorMessage` with a label naming the section.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

using Jalvelin.PersonalityComparer;
using RPM2_Model;

using RPM2_Rc = RPM2_ViewModel;
using RpmModel = RPM2_Model;
using ModelSys = RPM2_Model.SystemModel;
using ModelSet = RPM2_Model.SetModel;
using ModelSetMember = RPM2_Model.SetChildItemBase;
using ModelOpt = RPM2_Model.OptionsBase;

using ModelSs = RPM2_Model.SelfCheckOptionsModel;
using ModelMod = RPM2_Model.VRMobileOptionsModel;
using ModelEvent = RPM2_Model.EventLoggingModel;
using ModelVideo = RPM2_Model.VideoSettingsModel;
using RPM2_Utilities;
using AACComponent;
using VoiceAnnunciationUtilities;

namespace RPM2_ViewModel
{
  public partial class CPersonalityToViewModel : IDisposable 
  {
    /// <summary>
    /// When `_convertPers` is set, self-check settings go from the native block into
    /// `_personalityViewModel.SelfcheckOpts`. Otherwise they go from the model option, through a
    /// `SelfCheckOptionsViewModel` wrapper, into the native block, which is then passed back with
    /// `setOption`. Any exception is reported through `ThrowErrorMessage` as "Self Check Option".
    /// </summary>
    void ConvertSelfcheckModeOptions()
    {
      try
      {
        if (_convertPers)
        {
          unsafe
          {
            // A null result means the personality holds no self-check block; nothing is read and
            // the view model keeps whatever it already had.
            CSelfcheckModeOpts* pSelfcheckModeOpts = (CSelfcheckModeOpts*)CPersonalityNative.getOption(_cPersonality, (uint)ViewModelEnum.SELFCHECK_OPTIONS);

            if (pSelfcheckModeOpts != null)
            {
              // The view model object is created only when missing, so an existing instance is
              // updated in place rather than replaced.
              if (_personalityViewModel.SelfcheckOpts == null)
              {
                _personalityViewModel.SelfcheckOpts = new SelfCheckOptionsViewModel();
              }

              // Each flag is a byte in the native block and any non-zero byte reads as true, so a
              // stored 1 and a stored 255 both give true.
              _personalityViewModel.SelfcheckOpts.IsSelfCheckEnabled = ((CCommonMethods.ReadByte((System.IntPtr*)(&pSelfcheckModeOpts->IsSelfCheckEnabled))) != 0) ? true : false;
              _personalityViewModel.SelfcheckOpts.FRSMConnection = ((CCommonMethods.ReadByte((System.IntPtr*)(&pSelfcheckModeOpts->FRSMConnection))) != 0) ? true : false;
              _personalityViewModel.SelfcheckOpts.RadioTemperature = ((CCommonMethods.ReadByte((System.IntPtr*)(&pSelfcheckModeOpts->RadioTemperature))) != 0) ? true : false;
              _personalityViewModel.SelfcheckOpts.AntennaConnection = ((CCommonMethods.ReadByte((System.IntPtr*)(&pSelfcheckModeOpts->AntennaConnection))) != 0) ? true : false;
              _personalityViewModel.SelfcheckOpts.BatteryCapacity = ((CCommonMethods.ReadByte((System.IntPtr*)(&pSelfcheckModeOpts->BatteryCapacity))) != 0) ? true : false;

              // The timer is read as a signed 32-bit value and reinterpreted as unsigned before
              // being turned into text, so a stored -1 becomes 4294967295 in the string.
              uint uiPeriodicSelfCheckTimer = (uint)CCommonMethods.Read32BitInt((int*)(&pSelfcheckModeOpts->PeriodicSelfCheckTimer));
              _personalityViewModel.SelfcheckOpts.PeriodicSelfCheckTimer = UINT32ToString(uiPeriodicSelfCheckTimer);

              CSelfcheckModeOpts* pSelfCheckVA = (CSelfcheckModeOpts*)&(pSelfcheckModeOpts->SelfCheckVA);
              // A stored zero means no voice annunciation is selected; in that case `SelfCheckVA`
              // on the view model is left unchanged rather than cleared.
              if ((uint)(*(int*)pSelfCheckVA) != 0)
              {
                VoiceDataProgramInfo voiceProgInfo = new VoiceDataProgramInfo();
                // The raw stored number goes into `Index` as is; the write path stores list
                // position plus one, so `Index` here carries that one-based form.
                // `Convert.ToInt32` throws `OverflowException` for values above `int.MaxValue`,
                // which the catch below reports.
                uint uiVA = (uint)(*(int*)pSelfCheckVA);
                voiceProgInfo.Index = System.Convert.ToInt32(uiVA);

                _personalityViewModel.SelfcheckOpts.SelfCheckVA = voiceProgInfo;
              }
            }
          }
        }
        else
        {
          RPM2_Model.SelfCheckOptionsModel selfCheckOptModel = _personalityModel.GetOption<RPM2_Model.SelfCheckOptionsModel>(RPM2_Utilities.ViewModelEnum.SELFCHECK_OPTIONS);

          if (selfCheckOptModel != null)
          {
            VoiceAnnunciationUtilities.VoiceDataProgramInfo voiceProgInfo = null;
            uint uiPeriodicSelfCheckTimer;
            bool bBatteryCapacity;
            bool bRadioTemperature;
            bool bAntennaConnection;
            bool bFRSMConnection;
            bool bIsSelfCheckEnabled;
            // Every value written below is taken from this wrapper built over the model, not read
            // off `selfCheckOptModel` directly.
            SelfCheckOptionsViewModel _uiSelfCheckOptDataObj = new SelfCheckOptionsViewModel(_personalityModel, selfCheckOptModel);

            unsafe
            {
              CSelfcheckModeOpts* pSelfcheckModeOpts = (CSelfcheckModeOpts*)CPersonalityNative.getOption(_cPersonality, (uint)ViewModelEnum.SELFCHECK_OPTIONS);

              // With no existing native block, a new structure sized to `CSelfcheckModeOpts` is
              // created, so `setOption` at the end always has a structure to store.
              if (pSelfcheckModeOpts == null)
              {
                pSelfcheckModeOpts = (CSelfcheckModeOpts*)CCommonMethods.createStructureAndGetPointer(sizeof(CSelfcheckModeOpts));
              }

              bIsSelfCheckEnabled = _uiSelfCheckOptDataObj.IsSelfCheckEnabled;
              // `WriteByte` stores the bool into the byte field, the reverse of the non-zero test
              // used on the read path.
              CCommonMethods.WriteByte((System.IntPtr*)(&pSelfcheckModeOpts->IsSelfCheckEnabled), bIsSelfCheckEnabled);

              bFRSMConnection = _uiSelfCheckOptDataObj.FRSMConnection;
              CCommonMethods.WriteByte((System.IntPtr*)(&pSelfcheckModeOpts->FRSMConnection), bFRSMConnection);

              bRadioTemperature = _uiSelfCheckOptDataObj.RadioTemperature;
              CCommonMethods.WriteByte((System.IntPtr*)(&pSelfcheckModeOpts->RadioTemperature), bRadioTemperature);

              bAntennaConnection = _uiSelfCheckOptDataObj.AntennaConnection;
              CCommonMethods.WriteByte((System.IntPtr*)(&pSelfcheckModeOpts->AntennaConnection), bAntennaConnection);

              bBatteryCapacity = _uiSelfCheckOptDataObj.BatteryCapacity;
              CCommonMethods.WriteByte((System.IntPtr*)(&pSelfcheckModeOpts->BatteryCapacity), bBatteryCapacity);

              // The timer text is parsed back to an unsigned value and written as its signed
              // 32-bit bit pattern, mirroring the read path: 4294967295 is stored as -1.
              uiPeriodicSelfCheckTimer = StringToUINT32(_uiSelfCheckOptDataObj.PeriodicSelfCheckTimer);
              CCommonMethods.Write32BitInt((int*)(&pSelfcheckModeOpts->PeriodicSelfCheckTimer), (int)uiPeriodicSelfCheckTimer);

              // When nothing is selected this block is skipped, so the native `SelfCheckVA` field
              // keeps the value it already held, or the initial contents of a newly created
              // structure.
              if (_uiSelfCheckOptDataObj.SelfCheckVA != null)
              {
                CSelfcheckModeOpts* pSelfCheckVA = (CSelfcheckModeOpts*)&(pSelfcheckModeOpts->SelfCheckVA);
                voiceProgInfo = _uiSelfCheckOptDataObj.SelfCheckVA;
                if (voiceProgInfo != null)
                {
                  // The stored value is the selection's position in `VACollections` plus one, so
                  // zero stays free for "none". For example, the first entry writes 1 and the
                  // third writes 3, while an entry not found in the list gives `IndexOf` -1 and
                  // writes 0.
                  uint uiVA = (uint)(_uiSelfCheckOptDataObj.VACollections.IndexOf(voiceProgInfo) + 1);
                  CCommonMethods.Write32BitInt((int*)pSelfCheckVA, (int)uiVA);
                }
                else
                {
                  *(int*)pSelfCheckVA = 0;
                }
              }

              // The filled structure, whether found or newly created, is passed back to the native
              // personality here, after all fields are written.
              CPersonalityNative.setOption(_cPersonality, (CObject*)(pSelfcheckModeOpts));
            }
          }
        }
      }
      catch (Exception ex)
      {
        // The label identifies which option section failed when the error is reported.
        ThrowErrorMessage(ex, "Self Check Option");
      }
    }

    /// <summary>
    /// Uses the same two-direction pattern for the VR mobile options, which carry only three flags
    /// and no numeric or voice annunciation fields.
    /// </summary>
    void ConvertVRMobileModeOptions()
    {
      try
      {
        if (_convertPers)
        {
          unsafe
          {
            // A null pointer means no VR mobile block exists; the view model is then neither
            // created nor changed.
            CVRMobileModeOpts* pCVRMobileModeOpts = (CVRMobileModeOpts*)CPersonalityNative.getOption(_cPersonality, (uint)ViewModelEnum.VR_MOBILE_OPTIONS);
            if (pCVRMobileModeOpts != null)
            {
              if (_personalityViewModel.vrMobileOpts == null)
              {
                _personalityViewModel.vrMobileOpts = new VRMobileOptionsViewModel();
              }

              // The comparison with zero yields the bool directly; this matches the ternary form
              // used in the other methods.
              _personalityViewModel.vrMobileOpts.IsNoneEnabled = ((CCommonMethods.ReadByte((IntPtr*)&pCVRMobileModeOpts->IsNoneEnabled))) != 0;
              _personalityViewModel.vrMobileOpts.IsEVRSCapableEnabled = ((CCommonMethods.ReadByte((IntPtr*)&pCVRMobileModeOpts->IsEVRSCapableEnabled))) != 0;
              _personalityViewModel.vrMobileOpts.IsAVRSCapableEnabled = ((CCommonMethods.ReadByte((IntPtr*)&pCVRMobileModeOpts->IsAVRSCapableEnabled))) != 0;
            }
          }
        }
        else
        {
          // If the model holds no VR mobile option, the native block is not touched at all.
          RPM2_Model.VRMobileOptionsModel VRMOptModel = _personalityModel.GetOption<RPM2_Model.VRMobileOptionsModel>(RPM2_Utilities.ViewModelEnum.VR_MOBILE_OPTIONS);

          if (VRMOptModel != null)
          {
            // Flags are read from this wrapper over the model option, as in the self-check path.
            VRMobileOptionsViewModel _uiVRMOptDataObj = new VRMobileOptionsViewModel(_personalityModel, VRMOptModel);
            unsafe
            {
              CVRMobileModeOpts* pCVRMobileModeOpts = (CVRMobileModeOpts*)CPersonalityNative.getOption(_cPersonality, (uint)ViewModelEnum.VR_MOBILE_OPTIONS);
              if (pCVRMobileModeOpts == null)
              {
                // A new zero-sized-to-type structure is created only when the personality has
                // none, so the writes below always have a target.
                pCVRMobileModeOpts = (CVRMobileModeOpts*)CCommonMethods.createStructureAndGetPointer(sizeof(CVRMobileModeOpts));
              }

              bool m1 = _uiVRMOptDataObj.IsNoneEnabled;
              CCommonMethods.WriteByte((IntPtr*)&pCVRMobileModeOpts->IsNoneEnabled, m1);
              bool m2 = _uiVRMOptDataObj.IsEVRSCapableEnabled;
              CCommonMethods.WriteByte((IntPtr*)&pCVRMobileModeOpts->IsEVRSCapableEnabled, m2);
              bool m3 = _uiVRMOptDataObj.IsAVRSCapableEnabled;
              CCommonMethods.WriteByte((IntPtr*)&pCVRMobileModeOpts->IsAVRSCapableEnabled, m3);

              // Commits the three flags to the native personality.
              CPersonalityNative.setOption(_cPersonality, (CObject*)(pCVRMobileModeOpts));
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Errors are reported as "VR Mobile Option".
        ThrowErrorMessage(ex, "VR Mobile Option");
      }
    }

    /// <summary>
    /// Converts the nine event logging enable flags using the same two-direction pattern keyed by
    /// `_convertPers`; there are no numeric or voice annunciation fields.
    /// </summary>
    void ConvertEventLogging()
    {
      try
      {
        if (_convertPers)
        {
          unsafe
          {
            // When no event logging block exists, the view model's `EventLoggingOpts` is left
            // untouched.
            CEventLoggingOpts* pEventLoggingOpts = (CEventLoggingOpts*)CPersonalityNative.getOption(_cPersonality, (uint)ViewModelEnum.EVENT_LOGGING);
            if (pEventLoggingOpts != null)
            {
              if (_personalityViewModel.EventLoggingOpts == null)
              {
                _personalityViewModel.EventLoggingOpts = new EventLoggingViewModel();
              }

              // Each enable flag is a byte; any non-zero value reads as true.
              _personalityViewModel.EventLoggingOpts.EventLoggingEnable = ((CCommonMethods.ReadByte((System.IntPtr*)(&pEventLoggingOpts->EventLoggingEnable))) != 0) ? true : false;
              _personalityViewModel.EventLoggingOpts.DeviceLoggingEnable = ((CCommonMethods.ReadByte((System.IntPtr*)(&pEventLoggingOpts->DeviceLoggingEnable))) != 0) ? true : false;
              _personalityViewModel.EventLoggingOpts.EmergencyLoggingEnable = ((CCommonMethods.ReadByte((System.IntPtr*)(&pEventLoggingOpts->EmergencyLoggingEnable))) != 0) ? true : false;
              _personalityViewModel.EventLoggingOpts.UserInputLoggingEnable = ((CCommonMethods.ReadByte((System.IntPtr*)(&pEventLoggingOpts->UserInputLoggingEnable))) != 0) ? true : false;
              _personalityViewModel.EventLoggingOpts.BatteryCapacityLoggingEnable = ((CCommonMethods.ReadByte((System.IntPtr*)(&pEventLoggingOpts->BatteryCapacityLoggingEnable))) != 0) ? true : false;
              _personalityViewModel.EventLoggingOpts.ChannelLoggingEnable = ((CCommonMethods.ReadByte((System.IntPtr*)(&pEventLoggingOpts->ChannelLoggingEnable))) != 0) ? true : false;
              _personalityViewModel.EventLoggingOpts.ZoneLoggingEnable = ((CCommonMethods.ReadByte((System.IntPtr*)(&pEventLoggingOpts->ZoneLoggingEnable))) != 0) ? true : false;
              _personalityViewModel.EventLoggingOpts.MissionPlanLoggingEnable = ((CCommonMethods.ReadByte((System.IntPtr*)(&pEventLoggingOpts->MissionPlanLoggingEnable))) != 0) ? true : false;
              _personalityViewModel.EventLoggingOpts.OverTemperatureLoggingEnable = ((CCommonMethods.ReadByte((System.IntPtr*)(&pEventLoggingOpts->OverTemperatureLoggingEnable))) != 0) ? true : false;
            }
          }
        }
        else
        {
          // A null model option means nothing is written to the native side.
          RPM2_Model.EventLoggingModel eventLoggingModel = _personalityModel.GetOption<RPM2_Model.EventLoggingModel>(RPM2_Utilities.ViewModelEnum.EVENT_LOGGING);

          if (eventLoggingModel != null)
          {
            EventLoggingViewModel _uiEventOptDataObj = new EventLoggingViewModel(_personalityModel, eventLoggingModel);

            unsafe
            {
              CEventLoggingOpts* pEventLoggingOpts = (CEventLoggingOpts*)CPersonalityNative.getOption(_cPersonality, (uint)ViewModelEnum.EVENT_LOGGING);

              if (pEventLoggingOpts == null)
              {
                // A new structure is created only when the personality lacks one, so the field
                // writes always have a target.
                pEventLoggingOpts = (CEventLoggingOpts*)CCommonMethods.createStructureAndGetPointer(sizeof(CEventLoggingOpts));
              }

              // The fields are written in the reverse of the read order; each goes to its own byte
              // field, so the sequence does not change the stored result.
              bool bIsOverTemperatureLoggingEnable = _uiEventOptDataObj.OverTemperatureLoggingEnable;
              CCommonMethods.WriteByte((System.IntPtr*)(&pEventLoggingOpts->OverTemperatureLoggingEnable), bIsOverTemperatureLoggingEnable);

              bool bIsMissionPlanLoggingEnable = _uiEventOptDataObj.MissionPlanLoggingEnable;
              CCommonMethods.WriteByte((System.IntPtr*)(&pEventLoggingOpts->MissionPlanLoggingEnable), bIsMissionPlanLoggingEnable);

              bool bIsZoneLoggingEnable = _uiEventOptDataObj.ZoneLoggingEnable;
              CCommonMethods.WriteByte((System.IntPtr*)(&pEventLoggingOpts->ZoneLoggingEnable), bIsZoneLoggingEnable);

              bool bIsChannelLoggingEnable = _uiEventOptDataObj.ChannelLoggingEnable;
              CCommonMethods.WriteByte((System.IntPtr*)(&pEventLoggingOpts->ChannelLoggingEnable), bIsChannelLoggingEnable);

              bool bIsBatteryCapacityLoggingEnable = _uiEventOptDataObj.BatteryCapacityLoggingEnable;
              CCommonMethods.WriteByte((System.IntPtr*)(&pEventLoggingOpts->BatteryCapacityLoggingEnable), bIsBatteryCapacityLoggingEnable);

              bool bIsUserInputLoggingEnable = _uiEventOptDataObj.UserInputLoggingEnable;
              CCommonMethods.WriteByte((System.IntPtr*)(&pEventLoggingOpts->UserInputLoggingEnable), bIsUserInputLoggingEnable);

              bool bIsEmergencyLoggingEnable = _uiEventOptDataObj.EmergencyLoggingEnable;
              CCommonMethods.WriteByte((System.IntPtr*)(&pEventLoggingOpts->EmergencyLoggingEnable), bIsEmergencyLoggingEnable);

              bool bIsDeviceLoggingEnable = _uiEventOptDataObj.DeviceLoggingEnable;
              CCommonMethods.WriteByte((System.IntPtr*)(&pEventLoggingOpts->DeviceLoggingEnable), bIsDeviceLoggingEnable);

              bool bIsEventLoggingEnable = _uiEventOptDataObj.EventLoggingEnable;
              CCommonMethods.WriteByte((System.IntPtr*)(&pEventLoggingOpts->EventLoggingEnable), bIsEventLoggingEnable);

              // Commits all nine flags to the native personality in one call.
              CPersonalityNative.setOption(_cPersonality, (CObject*)(pEventLoggingOpts));
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Errors are reported as "Event Logging".
        ThrowErrorMessage(ex, "Event Logging");
      }
    }

    /// <summary>
    /// Converts video settings, which hold three flags and four voice annunciation slots for camera
    /// on, off, connected and disconnected, using the same two-direction pattern as the methods
    /// above.
    /// </summary>
    void ConvertVideoSettings()
    {
      try
      {
        if (_convertPers)
        {
          unsafe
          {
            // A null pointer means no video block exists, so `VideoSettingsOpts` is neither
            // created nor changed.
            CVideoSettingOpts* pVideoSettingOpts = (CVideoSettingOpts* )CPersonalityNative.getOption(_cPersonality, (uint)ViewModelEnum.VIDEO_SETTINGS);
            if (pVideoSettingOpts != null)
            {
              if (_personalityViewModel.VideoSettingsOpts == null)
              {
                _personalityViewModel.VideoSettingsOpts = new VideoSettingsViewModel();
              }

              // Each flag byte reads as true when it is non-zero.
              _personalityViewModel.VideoSettingsOpts.VideoEnable = ((CCommonMethods.ReadByte((System.IntPtr*)(&pVideoSettingOpts->VideoEnable))) != 0) ? true : false;
              _personalityViewModel.VideoSettingsOpts.BodyCamEmergencyTrigger = ((CCommonMethods.ReadByte((System.IntPtr*)(&pVideoSettingOpts->BodyCamEmergencyTrigger))) != 0) ? true : false;
              _personalityViewModel.VideoSettingsOpts.DashCamEmergencyTrigger = ((CCommonMethods.ReadByte((System.IntPtr*)(&pVideoSettingOpts->DashCamEmergencyTrigger))) != 0) ? true : false;

              // The field's address is read as a 32-bit integer whatever the pointer's declared
              // type; zero means none is selected and leaves `CameraOnVA` unchanged.
              CVideoSettingOpts* pCameraOnVA = (CVideoSettingOpts*)&(pVideoSettingOpts->CameraOnVA);
              if ((uint)(*(int*)pCameraOnVA) != 0)
              {
                VoiceDataProgramInfo voiceProgInfo = new VoiceDataProgramInfo();
                uint uiVA = (uint)(*(int*)pCameraOnVA);
                // The stored one-based value goes into `Index` unchanged; a value above
                // `int.MaxValue` throws here and is reported by the catch.
                voiceProgInfo.Index = System.Convert.ToInt32(uiVA);

                _personalityViewModel.VideoSettingsOpts.CameraOnVA = voiceProgInfo;
              }
              // The same zero check and copy is applied to the camera-off slot.
              CVideoSettingOpts* pCameraOffVA = (CVideoSettingOpts*)&(pVideoSettingOpts->CameraOffVA);
              if ((uint)(*(int*)pCameraOffVA) != 0)
              {
                VoiceDataProgramInfo voiceProgInfo = new VoiceDataProgramInfo();
                uint uiVA = (uint)(*(int*)pCameraOffVA);
                voiceProgInfo.Index = System.Convert.ToInt32(uiVA);

                _personalityViewModel.VideoSettingsOpts.CameraOffVA = voiceProgInfo;
              }
              // The same zero check and copy is applied to the camera-connected slot.
              CVideoSettingOpts* pCameraConnectedVA = (CVideoSettingOpts*)&(pVideoSettingOpts->CameraConnectedVA);
              if ((uint)(*(int*)pCameraConnectedVA) != 0)
              {
                VoiceDataProgramInfo voiceProgInfo = new VoiceDataProgramInfo();
                uint uiVA = (uint)(*(int*)pCameraConnectedVA);
                voiceProgInfo.Index = System.Convert.ToInt32(uiVA);

                _personalityViewModel.VideoSettingsOpts.CameraConnectedVA = voiceProgInfo;
              }
              // The same zero check and copy is applied to the camera-disconnected slot.
              CVideoSettingOpts* pCameraDisconnectedVA = (CVideoSettingOpts*)&(pVideoSettingOpts->CameraDisconnectedVA);
              if ((uint)(*(int*)pCameraDisconnectedVA) != 0)
              {
                VoiceDataProgramInfo voiceProgInfo = new VoiceDataProgramInfo();
                uint uiVA = (uint)(*(int*)pCameraDisconnectedVA);
                voiceProgInfo.Index = System.Convert.ToInt32(uiVA);

                _personalityViewModel.VideoSettingsOpts.CameraDisconnectedVA = voiceProgInfo;
              }
            }
          }
        }
        else
        {
          // A null model option leaves the native video block untouched.
          ModelVideo videoModel = _personalityModel.GetOption<ModelVideo>(RPM2_Utilities.ViewModelEnum.VIDEO_SETTINGS);

          if (videoModel != null)
          {
            VideoSettingsViewModel videoOptDataObj = new VideoSettingsViewModel(_personalityModel, videoModel);

            unsafe
            {
              CVideoSettingOpts* pVideoSettingOpts = (CVideoSettingOpts*)CPersonalityNative.getOption(_cPersonality, (uint)ViewModelEnum.VIDEO_SETTINGS);

              if (pVideoSettingOpts == null)
              {
                // A new structure is created when the personality has none, so the writes below
                // always have a target.
                pVideoSettingOpts = (CVideoSettingOpts*)CCommonMethods.createStructureAndGetPointer(sizeof(CVideoSettingOpts));
              }

              bool bVideoEnable = videoOptDataObj.VideoEnable;
              CCommonMethods.WriteByte((System.IntPtr*)(&pVideoSettingOpts->VideoEnable), bVideoEnable);

              bool bBodyCamEmergencyTrigger = videoOptDataObj.BodyCamEmergencyTrigger;
              CCommonMethods.WriteByte((System.IntPtr*)(&pVideoSettingOpts->BodyCamEmergencyTrigger), bBodyCamEmergencyTrigger);

              bool bDashCamEmergencyTrigger = videoOptDataObj.DashCamEmergencyTrigger;
              CCommonMethods.WriteByte((System.IntPtr*)(&pVideoSettingOpts->DashCamEmergencyTrigger), bDashCamEmergencyTrigger);

              // All four voice annunciation slots are written only when `VACollections` exists;
              // otherwise they keep their current native values. Inside this block, a null
              // selection explicitly writes 0.
              if (videoOptDataObj.VACollections != null)
              {
                CVideoSettingOpts* pCameraOnVA = (CVideoSettingOpts*)&(pVideoSettingOpts->CameraOnVA);
                if (videoOptDataObj.CameraOnVA != null)
                {
                  // The stored value is position plus one. For example, the third entry has
                  // `IndexOf` 2 and writes 3, while an entry absent from the collection gives -1
                  // and writes 0, the same as no selection.
                  uint uiVA = (uint)(videoOptDataObj.VACollections.IndexOf(videoOptDataObj.CameraOnVA) + 1);
                  CCommonMethods.Write32BitInt((int*)pCameraOnVA, (int)uiVA);
                }
                else
                {
                  *(int*)pCameraOnVA = 0;
                }

                CVideoSettingOpts* pCameraOffVA = (CVideoSettingOpts*)&(pVideoSettingOpts->CameraOffVA);
                if (videoOptDataObj.CameraOffVA != null)
                {
                  // Uses the same position-plus-one encoding for the camera-off selection.
                  uint uiVA = (uint)(videoOptDataObj.VACollections.IndexOf(videoOptDataObj.CameraOffVA) + 1);
                  CCommonMethods.Write32BitInt((int*)pCameraOffVA, (int)uiVA);
                }
                else
                {
                  *(int*)pCameraOffVA = 0;
                }

                CVideoSettingOpts* pCameraConnectedVA = (CVideoSettingOpts*)&(pVideoSettingOpts->CameraConnectedVA);
                if (videoOptDataObj.CameraConnectedVA != null)
                {
                  // Uses the same position-plus-one encoding for the camera-connected selection.
                  uint uiVA = (uint)(videoOptDataObj.VACollections.IndexOf(videoOptDataObj.CameraConnectedVA) + 1);
                  CCommonMethods.Write32BitInt((int*)pCameraConnectedVA, (int)uiVA);
                }
                else
                {
                  *(int*)pCameraConnectedVA = 0;
                }

                CVideoSettingOpts* pCameraDisconnectedVA = (CVideoSettingOpts*)&(pVideoSettingOpts->CameraDisconnectedVA);
                if (videoOptDataObj.CameraDisconnectedVA != null)
                {
                  // Uses the same position-plus-one encoding for the camera-disconnected
                  // selection.
                  uint uiVA = (uint)(videoOptDataObj.VACollections.IndexOf(videoOptDataObj.CameraDisconnectedVA) + 1);
                  CCommonMethods.Write32BitInt((int*)pCameraDisconnectedVA, (int)uiVA);
                }
                else
                {
                  *(int*)pCameraDisconnectedVA = 0;
                }
              }

              // Commits flags and voice annunciation slots to the native personality.
              CPersonalityNative.setOption(_cPersonality, (CObject*)(pVideoSettingOpts));
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Errors are reported as "Video Settings".
        ThrowErrorMessage(ex, "Video Settings");
      }
    }

    #region Useful Methods
    /// <summary>
    /// This function converts the percent to a useful value based on a max value
    /// </summary>
    /// <param name="pcnt">the percentage value</param>
    /// <param name="max">a maximum value that is to be used as a reference</param>
    /// <returns></returns>
    uint ConvertPercentToValue(uint pcnt, uint max)
    {

      // The 0.0001 added to the fraction nudges results upward before rounding, and the clamp
      // keeps percentages of 100 or more at `max`. For example, 50 percent of 255 gives 0.5001 ×
      // 255 = 127.5255, which rounds to 128. 100 percent gives 255.0255, which is clamped to 255,
      // and a `max` of 0 always yields 0.
      double val;
      double dmax = max;
      // add a small constant then compute value
      val = ((pcnt / (double)100) + .0001) * (double)dmax;
      // verify no over flow
      if (val > dmax) val = dmax;
      // return double as rounded uint
      return (RoundPositiveNumber(val));
    }
    /// <summary>
    /// Rounds a non-negative double to the nearest `uint`; negative input returns 0.
    /// </summary>
    uint RoundPositiveNumber(double num)
    {
      if (num < 0)
      {
        return 0;
      }
      uint val = (uint)num;
      // The result is incremented only when the fractional part is strictly greater than its
      // distance to the next whole number, so halves round down. For example, 2.6 becomes 3, 2.5
      // becomes 2, and a whole number such as 4.0 stays 4 because both sides are 0.
      if ((num - Math.Floor(num)) > (Math.Ceiling(num) - num))
      {
        val = val + 1;
      }
      return val;
    }

    /// <summary>
    /// Convert the given value to percent
    /// </summary>
    /// <param name="val">the value to be converted to percent</param>
    /// <param name="max">a maximum value that is to be used as a reference</param>
    /// <returns></returns>
    uint ConvertValueToPercent(uint val, uint max)
    {
      // For example, a value of 128 with a `max` of 255 gives 50.196, which rounds to 50. A `max`
      // of 0 makes the quotient infinite (or NaN when `val` is also 0) before it reaches
      // `RoundPositiveNumber`.
      return RoundPositiveNumber((val / (double)max) * 100);
    }
    /// <summary>
    /// Convert from source personality to model personality and 
    ///  viiceversa in case of source is model personality
    /// </summary>
    /// <param name="value">value to be converted</param>
    /// <returns>converted value</returns>
    string PreferenceConversionForXMLandMFC(string value)
    {
      // A value that matches none of the known strings returns this empty string.
      string retVal = string.Empty;

      // When `_convertPers` is set, short codes are mapped to display names; otherwise display
      // names are mapped back to short codes.
      if (true == _convertPers)
      {

        // A null or empty code is treated as "en", so it maps to "English (en_US)".
        if (string.IsNullOrEmpty(value))
        {
          value = "en";
        }
        // The checks are separate `if` statements rather than an else chain, so if more than one
        // matched, the last match would decide `retVal`.
        if (Compare(value, "en") == true)
        {
          retVal = "English (en_US)";
        }
        if (Compare(value, "port") == true)
        {
          retVal = "Portuguese (pt_BR)";
        }
        if (Compare(value, "fr") == true)
        {
          retVal = "French (fr_CA)";
        }
        if (Compare(value, "he") == true)
        {
          retVal = "Hebrew (he_IL)";
        }
        if (Compare(value, "es") == true)
        {
          retVal = "Spanish (es_MX, es_CO, es_PE)";
        }
      }
      else
      {
        // A null or empty display name is treated as English, so it maps back to "en".
        if (string.IsNullOrEmpty(value))
        {
          value = "English (en_US)";
        }
        if (Compare(value, "English (en_US)") == true)
        {
          retVal = "en";
        }
        if (Compare(value, "Portuguese (pt_BR)") == true)
        {
          retVal = "port";
        }
        if (Compare(value, "French (fr_CA)") == true)
        {
          retVal = "fr";
        }
        if (Compare(value, "Hebrew (he_IL)") == true)
        {
          retVal = "he";
        }
        if (Compare(value, "Spanish (es_MX, es_CO, es_PE)") == true)
        {
          retVal = "es";
        }
      }
      return retVal;
    }

    #region GetSystemFromName GetChannelFromName methods
    /// <summary>
    /// Function to get system from name
    /// </summary>
    /// <param name="sysName"> logical name for system </param>
    /// <returns>System object</returns>
    object GetSystemFromName(string sysName)
    {
      // because of unique system names we can do here
      // the same for both part of coneverter, becouse for both parts logic name is string with zero encoding
      if (!string.IsNullOrEmpty(sysName))
      {
        // Both names are lowercased before `Compare`, making the match case-insensitive; the first
        // matching view model system is returned, and a null or empty name returns null.
        foreach (var var in _personalityViewModel.sytemsMainView.SystemsList)
        {
          if (Compare(((BaseSystem)(var)).Name.ToLower(), sysName.ToLower()))
          {
            return var;
          }
        }
      }
      return null;
    }
    /// <summary>
    /// Function to get system from name
    /// </summary>
    /// <param name="sysName"> logical name for system </param>
    /// <returns>System object</returns>
    object GetSystemFromNameForWrite(string sysName)
    {
      // same as GetSystemFromName
      if (!string.IsNullOrEmpty(sysName))
      {
        // Searches the model's `SystemsList` instead of the view model's and returns a
        // `SystemModel`; the first case-insensitive name match wins.
        foreach (var var in _personalityModel.SystemsList)
        {
          SystemModel sys = (SystemModel)var;
          if (Compare(sys.Name.ToLower(), sysName.ToLower()))
          {
            return sys;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Function to get Channel Groups
    /// </summary>
    /// <param name="sysObject"> system object</param>
    /// <param name="order">position of channel/group</param>
    /// <returns>Channel Groups sub menu object.</returns>
    object GetChannelGroupFromOrder(SystemModel sysObject, int order)
    {
      try
      {
        // Each supported system type fetches its typed channel or group list and returns the entry
        // at `order`; a type not listed here falls through and returns null.
        switch (sysObject.Type)
        {
          case ModelSystemType.TRUNKED:
            // The trunked and conventional cases cast directly and pass their set without a null
            // check. The later cases use `as` and check the set before fetching.
            var diGroups = _personalityModel.GetChannelsOrGroups<EdacsGroupModel>(((EDACSSystemModel)sysObject).GroupSet);
            // Only the upper bound is checked, so an `order` equal to or past `Count` returns null
            // instead of indexing.
            if (diGroups != null && order < diGroups.Count)
            {
              return diGroups[order];
            }
            break;
          case ModelSystemType.CONVENTIONAL:
            var dicChannels = _personalityModel.GetChannelsOrGroups<ConvChannelModel>(((ConvSystemModel)sysObject).ConvSet);
            if (dicChannels != null && order < dicChannels.Count)
            {
              return dicChannels[order];
            }
            break;
          case ModelSystemType.P25CONVSYS:
            var dP25ConvSys = sysObject as P25ConvSystemModel;
            if (dP25ConvSys.P25ConvSet != null)
            {
              var dP25Channels = _personalityModel.GetChannelsOrGroups<P25ConvChannelModel>(dP25ConvSys.P25ConvSet);
              if (dP25Channels != null && order < dP25Channels.Count)
              {
                return dP25Channels[order];
              }
            }
            break;
          case ModelSystemType.EASYS:
            var dEdacsIpTrunk = sysObject as EDACSIPSystemModel;
            if (dEdacsIpTrunk.GroupSet != null)
            {
              var dEdacsIpGroups = _personalityModel.GetChannelsOrGroups<EdacsIpGroupModel>(dEdacsIpTrunk.GroupSet);
              if (dEdacsIpGroups != null && order < dEdacsIpGroups.Count)
              {
                return dEdacsIpGroups[order];
              }
            }
            break;
          case ModelSystemType.P25TRKSYS:
            var p25TrunkSys = sysObject as P25TrunkSystemModel;
            if (p25TrunkSys.GroupSet != null)
            {
              var p25TrunkGroup = _personalityModel.GetChannelsOrGroups<P25GroupModel>(p25TrunkSys.GroupSet);
              if (p25TrunkGroup != null && order < p25TrunkGroup.Count)
              {
                return p25TrunkGroup[order];
              }
            }
            break;
        }
      }
      catch (Exception ex)
      {
        // Exceptions are reported as "GetChannelGroupFromOrder" and the method then returns null.
        ThrowErrorMessage(ex, "GetChannelGroupFromOrder");
      }
      return null;
    }

    /// <summary>
    /// Function to get Channel Name from system
    /// </summary>
    /// <param name="sysObject"> system object</param>
    /// <param name="chnName">name of channel</param>
    /// <returns>Channel Groups sub menu object.</returns>
    object GetChannelFromName(SystemModel sysObject, string chnName)
    {
      try
      {
        // A null or empty name skips the search and returns null.
        if (!string.IsNullOrEmpty(chnName))
        {
          switch (sysObject.Type)
          {
            case ModelSystemType.TRUNKED:
              var diGroups = _personalityModel.GetChannelsOrGroups<EdacsGroupModel>(((EDACSSystemModel)sysObject).GroupSet);
              if (diGroups != null)
              {
                foreach (var var in diGroups)
                {
                  // The match is case-insensitive because both sides are lowercased before
                  // `Compare`; the first matching group is returned.
                  if (Compare(var.ChannelName.ToLower(), chnName.ToLower()))
                  {
                    return var;
                  }
                }
              }
              break;
            case ModelSystemType.CONVENTIONAL:
              var dicChannels = _personalityModel.GetChannelsOrGroups<ConvChannelModel>(((ConvSystemModel)sysObject).ConvSet);
              if (dicChannels != null)
              {
                foreach (var var in dicChannels)
                {
                  if (Compare(var.ChannelName.ToLower(), chnName.ToLower()))
                  {
                    return var;
                  }
                }
              }
              break;
            case ModelSystemType.P25CONVSYS:
              var dP25ConvSys = sysObject as P25ConvSystemModel;
              if (dP25ConvSys.P25ConvSet != null)
              {
                var dP25Channels = _personalityModel.GetChannelsOrGroups<P25ConvChannelModel>(dP25ConvSys.P25ConvSet);
                foreach (var var in dP25Channels)
                {
                  if (Compare(var.ChannelName.ToLower(), chnName.ToLower()))
                  {
                    return var;
                  }
                }
              }
              break;
            case ModelSystemType.EASYS:
              var dEdacsIpTrunk = sysObject as EDACSIPSystemModel;
              if (dEdacsIpTrunk.GroupSet != null)
              {
                var dEdacsIpGroups = _personalityModel.GetChannelsOrGroups<EdacsIpGroupModel>(dEdacsIpTrunk.GroupSet);
                if (dEdacsIpTrunk.GroupSet != null)
                {
                  foreach (var var in dEdacsIpGroups)
                  {
                    if (Compare(var.ChannelName.ToLower(), chnName.ToLower()))
                    {
                      return var;
                    }
                  }
                }
              }
              break;
            case ModelSystemType.P25TRKSYS:
              var p25TrunkSys = sysObject as P25TrunkSystemModel;
              if (p25TrunkSys.GroupSet != null)
              {
                var p25TrunkGroup = _personalityModel.GetChannelsOrGroups<P25GroupModel>(p25TrunkSys.GroupSet);
                foreach (var var in p25TrunkGroup)
                {
                  // P25 trunked groups are matched on `Name`, while every other case in this
                  // method compares `ChannelName`.
                  if (Compare(var.Name.ToLower(), chnName.ToLower()))
                  {
                    return var;
                  }
                }
              }
              break;
          }
        }
      }
      catch (Exception ex)
      {
        // Exceptions are reported as "GetChannelFromName" and the method then returns null.
        ThrowErrorMessage(ex, "GetChannelFromName");
      }
      return null;
    }
    /// <summary>
    /// Function to get Channel Name from system
    /// </summary>
    /// <param name="sysObject"> system object</param>
    /// <param name="chnName">name of channel</param>
    /// <returns>Channel Groups sub menu object.</returns>
    object GetChannelFromName(object sysObject, string chnName)
    {
      if (!string.IsNullOrEmpty(chnName))
      {
        // This overload works on view model system objects keyed by `SystemType` rather than on
        // model objects. It has no try/catch, so a failed cast or a null name inside a set reaches
        // the caller.
        switch (((BaseSystem)sysObject).Type)
        {
          case SystemType.TRUNKED:
            EDACSSystem anTrunkSys = (EDACSSystem)sysObject;
            if (anTrunkSys.GroupSet != null)
            {
              // Iterates the EDACS group set after casting it and returns the first
              // case-insensitive `ChannelName` match.
              foreach (EDACSGroup var in ((EDACSGroupSet)anTrunkSys.GroupSet).EDACSGroups)
              {
                if (Compare(var.ChannelName.ToLower(), chnName.ToLower()))
                {
                  return var;
                }
              }
            }
            break;
          case SystemType.CONVENTIONAL:
            ConvSystem anCoSys = (ConvSystem)sysObject;
            if (anCoSys.ConvSet != null)
            {
              foreach (var var in anCoSys.ConvSet.ConvChannels)
              {
                // Each conventional entry is cast to `ConvChannelViewModel` before its name is
                // compared.
                if (Compare(((ConvChannelViewModel)(var)).ChannelName.ToLower(), chnName.ToLower()))
                {
                  return var;
                }
              }
            }
            break;
          case SystemType.P25CONVSYS:
            P25ConvSystem egCoSys = (P25ConvSystem)sysObject;
            if (egCoSys.P25ConvSet != null)
            {
              foreach (var var in ((P25ConvSetViewModel)(egCoSys.P25ConvSet)).P25ConvChannels)
              {
                if (Compare(((P25ConvChannelViewModel)(var)).ChannelName.ToLower(), chnName.ToLower()))
                {
                  return var;
                }
              }
            }
            break;
          case SystemType.EASYS:
            EDACSIPSystem egTrunkSys = (EDACSIPSystem)sysObject;
            if (egTrunkSys.GroupSet != null)
            {
              foreach (EdacsIpGroup var in egTrunkSys.GroupSet.EdacsIpGroups)
              {
                if (Compare(var.ChannelName.ToLower(), chnName.ToLower()))
                {
                  return var;
                }
              }
            }
            break;
          case SystemType.P25TRKSYS:
            P25TrunkSystem dtSys = (P25TrunkSystem)sysObject;
            if (dtSys.GroupSet != null)
            {
              foreach (var var in dtSys.GroupSet.P25Groups)
              {
                // P25 trunked groups here are matched on `ChannelName`, unlike the model overload
                // above, which compares `Name`.
                if (Compare(((P25Group)(var)).ChannelName.ToLower(), chnName.ToLower()))
                {
                  return var;
                }
              }
            }
            break;
        }
      }
      // Reached when the name is null or empty, the type is unlisted, the set is null, or no entry
      // matches.
      return null;
    }
    #endregion
    #endregion
  }
}
