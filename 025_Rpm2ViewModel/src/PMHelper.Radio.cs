namespace RPM2_ViewModel
{
   using System;
   using System.IO;
   using System.Xml;
   using Microsoft.VisualBasic;
   using RPM2_Model;
   using RPM2_Utilities;

   /// <summary>
   /// PersonalityManager Helper: personalities from a radio's mission plan, a radio's .ee/.fl files or
   /// a legacy .prs file. The native personality translator turns them into a native personality,
   /// which CPersonalityToViewModel turns into this helper's model.
   /// </summary>
   public partial class PMHelper
   {
      /// <summary>
      /// Convert a PRS File to PRSX
      /// </summary>
      /// <param name="prsFilePath">PRS File Path</param>
      /// <param name="isSave">Save the converted personality as .prsx beside the .prs</param>
      /// <returns>Success (True) or Failure (False)</returns>
      public unsafe bool ConvertPRStoPRSX(string prsFilePath, bool isSave)
      {
         try
         {
            this._persFilePath = prsFilePath;
            if (!this.ValidatePath())
            {
               throw new Exception("Personality Path Validation Failed.");
            }

            int radio;
            CPersonality* pers = PersonalityTranslator.FromArchive(prsFilePath, out radio, out this.readErrorMsg);
            if (pers == null)
            {
               throw new Exception(this.readErrorMsg);
            }

            bool status = true;
            this.Extractedpersonality(pers, (Radios)radio, ref status);
            return status && (!isSave || this.SaveCurrentPersonality(this._persInfo.FilePath));
         }
         catch (Exception ex)
         {
            Logger.Log(RPMLogType.Error, "PMHelper::ConvertPRStoPRSX()", this.GetErrorMessage(ex, "ConvertPRStoPRSX Method"));
            this.DisplayErrorMessage(ex, "ConvertPRStoPRSX Method");
            return false;
         }
      }

      /// <summary>
      /// Get Personality Model from the XML Content and save it
      /// </summary>
      /// <param name="xmlContent">XML Content</param>
      /// <param name="persPath">Path to prsx to be saved</param>
      /// <returns>success or failure</returns>
      private bool GetPersFromMissionPlanXML(string xmlContent, string persPath)
      {
         XmlDocument doc = new XmlDocument();
         doc.XmlResolver = null;
         doc.LoadXml(xmlContent);
         // The radio of the given radio id; without one, as for an imported plan: XL200P when the
         // plan has "MobileEMERGENCY", else XG100P.
         Radios radio = this.radioId != 0 ? (Radios)this.radioId : (Strings.InStr(doc.InnerXml, "MobileEMERGENCY") > 0 ? Radios.ID_XL200_Radio : Radios.ID_XG100P_Radio);
         return this.ReadPersonality(new Params(doc, Path.GetFileNameWithoutExtension(persPath), false, radio, true, string.Empty), persPath);
      }

      /// <summary>
      /// Get personality from EEFL and save it
      /// </summary>
      /// <param name="persFile">.ee/.fl files (path without extension)</param>
      /// <param name="radio">Radio Number (its Radios value)</param>
      /// <param name="persPath">Path to prsx to be saved</param>
      /// <returns>Operation Result - Success/Failure</returns>
      private bool GetPersFromEEFL(string persFile, int radio, string persPath)
      {
         return this.ReadPersonality(new Params(persFile, Path.GetFileNameWithoutExtension(persFile), false, (Radios)radio, true), persPath);
      }

      /// <summary>
      /// Reads the personality through RadioOpertations.PersCoversion into this helper and saves it to
      /// persPath. The read's error text goes to readErrorMsg.
      /// </summary>
      private unsafe bool ReadPersonality(Params param, string persPath)
      {
         this._personalityModel = null;
         this._persFilePath = persPath;
         using (RadioOpertations radioOperations = new RadioOpertations())
         {
            radioOperations.PersonalityAdded += this.Extractedpersonality;
            radioOperations.PersCoversion(param);
         }

         this.readErrorMsg = param._errorMessage;
         return param._status && this._personalityModel != null && this.SaveProfilePersonality(persPath);
      }

      /// <summary>
      /// A translated personality (RadioOpertations.PersonalityAdded): converted into a new model and
      /// view model, named after the personality file, built as OpenPersonality builds them.
      /// </summary>
      private unsafe void Extractedpersonality(CPersonality* doc, Radios radioName, ref bool status)
      {
         ErrorsPanelViewModel errPanel = new ErrorsPanelViewModel();
         HandleErrorsPanelList errList = new HandleErrorsPanelList();
         errPanel.SetHandleErrorsPanelList(errList);
         var agg = new RPMEventAggregator();
         errList._eventAggregator = agg;
         var model = new PersonalityModel(agg);
         var synopsis = new PersonalitySynopsisViewModel(model, null, agg, errList, errPanel);
         model.PersonalitySynopsisModel = synopsis;
         var viewModel = new PersonalityViewModel(synopsis, errPanel, errList, agg);
         agg.Subscribe(this);
         string persName = string.IsNullOrEmpty(this._persFilePath) ? Translator.Translate.Translate("NewPers").ToString() : Path.GetFileNameWithoutExtension(this._persFilePath);
         viewModel.Name = persName;
         model.Name = persName;
         model.OverridePersonality = new OverrideViewModel();
         viewModel._errPanelVM1 = errPanel;
         viewModel._errHandle = errList;

         var converter = new CPersonalityToViewModel();
         converter.ConvertPersVMFromCpers(doc, viewModel, model, radioName, false);
         status = converter.IsConvertSucessfull;
         if (!status)
         {
            return;
         }

         viewModel.CreateOptions(model, null);
         this._personalityModel = model;
         this._personalityViewModel = viewModel;
      }
   }
}
