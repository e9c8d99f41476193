using RPM2_Model;
using RPM2_RadioOperations;
using RPM2_Utilities;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
    /// <summary>
    /// The radio layer's (008) read and write callbacks. A personality read from a radio (mission-plan
    /// XML, or the .ee/.fl image of a COM read) becomes a native personality through the personality
    /// translator and goes to PersonalityAdded; a personality to write goes through the translator into
    /// the file the radio layer sends.
    /// </summary>
    public partial class RadioOpertations
    {
        /// <summary>A mission plan read from a USB or Wi-Fi radio, or opened for the virtual radio.</summary>
        public void RadioExtracted(XmlDocument doc, string name, bool isRequireSound, Radios radioName, ref bool status, ref string errorMessage)
        {
            Params @params = new Params(doc, name, isRequireSound, radioName, status, errorMessage);
            OnUIThread(DelegateMethod, @params);
            status = @params._status;
            errorMessage = @params._errorMessage;
        }

        /// <summary>The .ee/.fl files a COM read left under eename (no extension).</summary>
        public void COMRadioExtracted(string eename, int PortNo, string name, bool isRequireSound, Radios radioName, ref bool status, ref string errorMessage, string esn)
        {
            Params @params = new Params(eename, PortNo, name, isRequireSound, radioName, status, errorMessage, esn);
            OnUIThread(DelegateMethodCOMRead, @params);
            status = @params._status;
            errorMessage = @params._errorMessage;
        }

        /// <summary>The personality read as mission-plan XML (_doc) or as .ee/.fl files (_eename).</summary>
        public unsafe void PersCoversion(Params par)
        {
            string error;
            CPersonality* pers = par._doc != null
                ? PersonalityTranslator.FromMissionPlan(par._doc.OuterXml, (int)par._radioName, out error)
                : PersonalityTranslator.FromEEFL(par._eename, (int)par._radioName, null, out error);
            AddPersonality(pers, error, par);
        }

        /// <summary>The personality in the .ee/.fl files of a COM read, for the radio type and ESN read.</summary>
        public unsafe void ReadPVMfromFLEE(Params par)
        {
            string error;
            AddPersonality(PersonalityTranslator.FromEEFL(par._eename, (int)par._radioName, par._esn, out error), error, par);
        }

        /// <summary>
        /// Hands a translated personality to PersonalityAdded, whose handler sets the status. No
        /// personality: the read fails with the translator's reason.
        /// </summary>
        private unsafe void AddPersonality(CPersonality* pers, string error, Params par)
        {
            if (pers == null)
            {
                par._status = false;
                par._errorMessage = error;
                MessageboxShow(Translate.Translate("ErrorReadPers") + Environment.NewLine + error);
                return;
            }
            bool status = true;
            raise_PersonalityAdded(pers, par._radioName, ref status);
            par._status = status;
        }

        /// <summary>
        /// A personality to write to a USB or Wi-Fi radio: the translator writes its mission plan,
        /// with this radio's overrides, as name.xml in the plan's folder, which the radio layer sends.
        /// </summary>
        public MissionPlanProgramInfo RadioProgram(ref MissionPlanProgramInfo info, string name, object Pers, string fingerPrintId, Radios radioName, string ESN, ref string errorMessage)
        {
            string path = info.FullPath + "\\" + name + ".xml";
            string error;
            if (!PersonalityTranslator.ToMissionPlan(Pers, OverridesFor(Pers, ESN), (int)radioName, path, fingerPrintId, out error))
            {
                errorMessage = error;
                return info;
            }
            info.FullPath = path;
            return info;
        }

        /// <summary>
        /// A personality to write to a COM radio: the translator writes its .ee/.fl files where the COM
        /// engine sends them from (the port's "-XG" folder, under the personality's name).
        /// </summary>
        public void ProgramCOMradio(object pers, string persName, string ESN, string licenseName, string licensetype, ref string errorMessage)
        {
            COMConnection con = ConnectionManager.GetConnectionManager().GetRadioCollection(RadioConnType.COM).OfType<COMConnection>().FirstOrDefault(c => c.RadioSerialNumber == ESN);
            string folder = CommonFunctionalities.GetAccessiblePath() + (con != null ? con.COMDevicePath : ESN) + "-XG\\";
            string error;
            if (!PersonalityTranslator.ToEEFL(pers, OverridesFor(pers, ESN), folder + persName, licenseName, licensetype, out error))
                errorMessage = error;
        }

        /// <summary>The overrides imported (CSV) for the radio with this ESN, if any.</summary>
        private static object OverridesFor(object pers, string esn)
        {
            PersonalityModel model = pers as PersonalityModel;
            if (model == null || model.CsvWithESNList == null || esn == null || !model.CsvWithESNList.TryGetValue(esn, out var overrides))
                return null;
            return overrides;
        }

        /// <summary>
        /// A personality to write checked against the COM radio: the radio type, the ESN a locked-out
        /// personality is bound to, and the radio's frequency range. A problem leaves its text in
        /// _errorMessage.
        /// </summary>
        public void DelegateMethodValidatePersCOM(Params par)
        {
            string key = null;
            if (par._personalityRadioName != CommonFunctionalities.GetDescriptionFromEnumValue(par._radioName))
                key = "PersonalityNotMatchWithRadio";
            else if (par._personalityLockOut && !string.Equals(par._personalityESN, par._esn, StringComparison.OrdinalIgnoreCase))
                key = "PersESNMismatch";
            else if (par._personalityTxMin < par._dTxMin || par._personalityTxMax > par._dRxMax)
                key = "OutOfRangeFrequency";
            if (key != null)
                par._errorMessage = Translate.Translate(key).ToString();
        }

        /// <summary>From the command line on the calling thread, else on the UI thread.</summary>
        private static void OnUIThread(Action<Params> method, Params par)
        {
            if (PersonalityDistributor.IsFromCLI)
                method(par);
            else
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, method, par);
        }
    }
}
