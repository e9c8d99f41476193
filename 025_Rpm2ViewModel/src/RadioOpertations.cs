/*
 * Bridges radio events to the view model. The constructor allocates two small native blocks for
 * personality data and subscribes handlers to the USB and WiFi extraction events and to static
 * programming, COM read and COM validation events. Several handlers pack their arguments into a
 * Params object, run the work synchronously on the WPF dispatcher, and copy results back out of
 * that object afterwards. Dispose detaches every subscription and frees any loaded native
 * libraries; the static and singleton event sources hold references to this instance until then.
 */
using Microsoft.VisualBasic;
using RPM2_Model;
using RPM2_RadioOperations;
using RPM2_Utilities;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;
using System.Xml;

namespace RPM2_ViewModel
{
    public partial class RadioOpertations : IDisposable
    {
        /// <summary>
        /// Backing multicast delegate for PersonalityAdded. The add and remove accessors rebuild it
        /// with Delegate.Combine and Delegate.Remove.
        /// </summary>
        private RadioExtractedDelegate personalityAddedHandler;
        private unsafe HINSTANCE__* _hULib;
        private unsafe HINSTANCE__* _hXlib;
        private unsafe std.qx* PersCollection;
        private unsafe std.qy* GetCpersCollection;

        public event RadioExtractedDelegate PersonalityAdded
        {
            // Synchronized locks on this instance, so two threads subscribing at once cannot lose
            // a handler while the delegate is rebuilt.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                personalityAddedHandler = (RadioExtractedDelegate)Delegate.Combine(personalityAddedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                personalityAddedHandler = (RadioExtractedDelegate)Delegate.Remove(personalityAddedHandler, value);
            }
        }

        [SpecialName]
        protected unsafe void raise_PersonalityAdded(CPersonality* value0, Radios value1, ref bool value2)
        {
            // Copying to a local means a concurrent remove between the null check and the call
            // cannot cause a NullReferenceException.
            RadioExtractedDelegate personalityAdded = personalityAddedHandler;
            if (personalityAdded != null)
            {
                // The same ref flag is passed to every subscribed handler in turn. A later handler
                // therefore sees any change made by an earlier one, and the caller sees the final
                // value.
                personalityAdded(value0, value1, ref value2);
            }
        }

        public unsafe RadioOpertations()
        {
            // Both library handles start null; UnloadLibraries frees only handles that are
            // non-null.
            _hULib = null;
            _hXlib = null;
            // Allocate 8 bytes and zero both 4-byte words. If StdListNewHeadNode throws before constructed is
            // set, the finally block frees the block. A null allocation leaves PersCollection
            // null.
            std.qx* ptr = (std.qx*)Module1.@new(8u);
            bool constructed = false;
            std.qx* ptr2;
            try
            {
                if (ptr != null)
                {
                    *(int*)ptr = 0;
                    *(int*)((byte*)ptr + 4) = 0;
                    *(int*)ptr = (int)Module1.StdListNewHeadNode((std.sx*)ptr);
                    ptr2 = ptr;
                }
                else
                {
                    ptr2 = null;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete((void*)ptr, 8u);
                }
            }
            PersCollection = ptr2;
            // Allocates a 12-byte block of three zeroed words. ClearpersCollection later copies
            // the first word into the second.
            std.qy* ptr4 = (std.qy*)Module1.@new(12u);
            if (ptr4 != null)
            {
                *(int*)ptr4 = 0;
                *(int*)((byte*)ptr4 + 4) = 0;
                *(int*)((byte*)ptr4 + 8) = 0;
                GetCpersCollection = ptr4;
            }
            else
            {
                GetCpersCollection = null;
            }
            // Every subscription made here has a matching unsubscribe in ReleaseResources. Adding
            // one without the other leaves this instance reachable from the event source.
            ConnectionManager.GetConnectionManager().UsbRadio.RadioExtracted += RadioExtracted;
            ConnectionManager.GetConnectionManager().WiFiRadio.eng.RadioExtracted += RadioExtracted;
            RadioAsyncTaskExecution.RadioProgram += RadioProgram;
            RadioAsyncTaskExecution.ProgramCOMradio += ProgramCOMradio;
            COMRadioOperations.ReadCOMradio += COMRadioExtracted;
            COMProgrammingEngine.ValidatePersonalityCOM += ValidatePersonalityCOM;
            RadioAsyncTaskExecution.RadioUPProgram += RadioUPProgram;
        }

        public void MessageboxShow(string str)
        {
            RPMMessageBox.Show(str, MessageBoxButton.OK);
        }

        public unsafe void ClearpersCollection()
        {
            // Clears the native list first, then copies the first word of GetCpersCollection into
            // its second word.
            Module1.StdListClear((std.sl*)PersCollection);
            std.qy* collection = GetCpersCollection;
            *(int*)((byte*)collection + 4) = *(int*)collection;
        }

        public void DelegateMethodCOMRead(Params par)
        {
            ReadPVMfromFLEE(par);
        }

        public void DelegateMethod(Params par)
        {
            PersCoversion(par);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool XMZImported(XmlDocument doc, string name)
        {
            bool isContinue = true;
            string errorMessage = null;
            errorMessage = string.Empty;
            // InStr is 1-based and returns 0 when the text is absent, so ">0" means found. A
            // document containing "MobileEMERGENCY" is handled as ID_XL200_Radio; any other
            // document is handled as ID_XG100P_Radio. The error message is discarded, and only
            // isContinue reaches the caller.
            RadioExtracted(doc, name, false, Strings.InStr(doc.InnerXml, "MobileEMERGENCY") > 0 ? Radios.ID_XL200_Radio : Radios.ID_XG100P_Radio, ref isContinue, ref errorMessage);
            return isContinue;
        }

        public void RadioExtractednEEandFL(string doc, string name, [MarshalAs(UnmanagedType.U1)] bool isRequireSound, Radios radioName, ref bool status)
        {
            Params @params = new Params(doc, name, isRequireSound, radioName, status);
            // Dispatcher.Invoke blocks until DelegateMethod has finished on the UI thread, so
            // @params._status holds the result when the next line reads it.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, DelegateMethod, @params);
            status = @params._status;
        }

        public void ValidatePersonalityCOM(string PersonalityRadioName, [MarshalAs(UnmanagedType.U1)] bool PersonalityLockOut, double PersonalityTxMin, double PersonalityTxMax, string PersonalityESN, Radios radioName, double dTxMin, double dRxMax, ref string errorMessage, string esn)
        {
            Params @params = new Params(PersonalityRadioName, PersonalityLockOut, PersonalityTxMin, PersonalityTxMax, PersonalityESN, radioName, dTxMin, dRxMax, ref errorMessage, esn);
            // In CLI mode validation runs on the calling thread; otherwise it is marshalled
            // synchronously to the UI dispatcher.
            if (PersonalityDistributor.IsFromCLI)
            {
                DelegateMethodValidatePersCOM(@params);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, DelegateMethodValidatePersCOM, @params);
            }
            // The validation result is copied back to the caller through the ref parameter.
            errorMessage = @params._errorMessage;
        }

        public MissionPlanProgramInfo RadioUPProgram(ref MissionPlanProgramInfo info, string name, object Pers, Radios radioName, string ESN)
        {
            // Builds a mission plan from the profile settings, serializes it, and writes it as
            // name + ".xml" under info.FullPath.
            UserProfileData userProfileData = Pers as UserProfileData;
            missionPlan missionPlan = new missionPlan();
            // The same name also produces the file name written at the end of this method.
            missionPlan.rpmInfo.planInfo.Name = name + ".xml";
            missionPlan.rpmInfo.planInfo.Description = name + " Profile";
            missionPlan.profile.versionInfo.Date = DateTime.Now.ToShortDateString();
            missionPlan.profile.platformConfig.audioConfig.Speaker = (userProfileData.Speaker ? "ON" : "OFF");
            missionPlan.profile.platformConfig.audioConfig.Tones = (userProfileData.Tones ? "ON" : "OFF");
            missionPlan.profile.platformConfig.audioConfig.NoiseCancellation = (userProfileData.NoiseCancellation ? "ON" : "OFF");
            missionPlan.profile.platformConfig.audioConfig.SpeakerMinimumVolume = userProfileData.SpeakerMinimumVolume;
            missionPlan.profile.platformConfig.audioConfig.voiceAnnunciation.Enable = (userProfileData.EnableVoiceAnnunciation ? "ON" : "OFF");
            // Microphone slot 0 is filled as the external microphone and slot 1 as the internal
            // one, so the plan's microphones list needs at least two entries.
            missionPlan.profile.platformConfig.audioConfig.microphones[0].AlcRadio = (userProfileData.ExternalALC ? "ON" : "OFF");
            missionPlan.profile.platformConfig.audioConfig.microphones[0].Gain = userProfileData.ExternalMicGaindB.ToString();
            missionPlan.profile.platformConfig.audioConfig.microphones[0].MicType = "External";
            missionPlan.profile.platformConfig.audioConfig.microphones[1].AlcRadio = (userProfileData.InternalALC ? "ON" : "OFF");
            missionPlan.profile.platformConfig.audioConfig.microphones[1].Gain = userProfileData.InternalMicGaindB.ToString();
            missionPlan.profile.platformConfig.audioConfig.microphones[1].MicType = "Internal";
            missionPlan.profile.platformConfig.miscConfig.FrontBackLight = CommonFunctionalities.GetEnumValueFromDescription<BackLightMode>(userProfileData.FrontBackLight).ToString();
            missionPlan.profile.platformConfig.miscConfig.FrontBrightness = userProfileData.FrontBrightness;
            missionPlan.profile.platformConfig.miscConfig.FBT = ((!string.IsNullOrEmpty(userProfileData.FBT)) ? Convert.ToString(Convert.ToDouble(userProfileData.FBT) * 2.0) : "0");
            missionPlan.profile.platformConfig.miscConfig.TopBackLight = CommonFunctionalities.GetEnumValueFromDescription<BackLightMode>(userProfileData.TopBackLight).ToString();
            missionPlan.profile.platformConfig.miscConfig.TopBrightness = userProfileData.TopBrightness;
            missionPlan.profile.platformConfig.miscConfig.TBT = ((!string.IsNullOrEmpty(userProfileData.TBT)) ? Convert.ToString(Convert.ToDouble(userProfileData.TBT) * 2.0) : "0");
            missionPlan.profile.platformConfig.miscConfig.IndicatorLED = userProfileData.IndicatorLED;
            missionPlan.profile.platformConfig.miscConfig.KeypadTones = (userProfileData.KeypadTones ? "ON" : "OFF");
            // WriteAllText creates the file or overwrites an existing file at this path.
            string path = info.FullPath + "\\" + name + ".xml";
            string contents = RPMXMLSerializer<missionPlan>.Serialize(missionPlan);
            File.WriteAllText(path, contents);
            // info is returned unchanged; the only output of this method is the written file.
            return info;
        }

        private unsafe void UnloadLibraries()
        {
            HINSTANCE__* ptr = _hULib;
            if (ptr != null)
            {
                // Each handle is set to null after FreeLibrary, so a second call does not free the
                // same module twice.
                Module1.FreeLibrary(ptr);
                _hULib = null;
            }
            HINSTANCE__* ptr2 = _hXlib;
            if (ptr2 != null)
            {
                Module1.FreeLibrary(ptr2);
                _hXlib = null;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Resources are released only on the disposing path; with disposing false this method
            // does nothing.
            if (disposing)
            {
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            // SuppressFinalize tells the runtime that cleanup for this object has already run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees the libraries first, then removes each handler added in the constructor. The same
        /// method groups are used, so the matching delegates are removed from each event.
        /// </summary>
        private void ReleaseResources()
        {
            UnloadLibraries();
            ConnectionManager.GetConnectionManager().UsbRadio.RadioExtracted -= RadioExtracted;
            ConnectionManager.GetConnectionManager().WiFiRadio.eng.RadioExtracted -= RadioExtracted;
            RadioAsyncTaskExecution.RadioProgram -= RadioProgram;
            RadioAsyncTaskExecution.ProgramCOMradio -= ProgramCOMradio;
            COMRadioOperations.ReadCOMradio -= COMRadioExtracted;
            COMProgrammingEngine.ValidatePersonalityCOM -= ValidatePersonalityCOM;
            RadioAsyncTaskExecution.RadioUPProgram -= RadioUPProgram;
        }
    }
}
