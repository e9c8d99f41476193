/*
 * Groups individual calls into an ICALL set, computing how many entries a set may hold and
 * checking the set name against all other ICALL sets. RunBusinessRule validates the name and then
 * reruns unit-ID validation on every entry, each of which must be an IndividualCallModel.
 */
using RPM2_Utilities;
using System;
using System.Yaml.Serialization;
using System.Collections.Generic;
using System.Linq;
using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_Model
{
    public class IndividualCallSetModel : SetModel
    {
        public IndividualCallSetModel()
        {
            ElementName = Translator.Translate.Translate("IndividualCallSetGridView").ToString();
            Type = ModelSetType.ICALL;
        }
        /// <summary>
        /// Empty override: neither base defaults nor any set-specific defaults are applied.
        /// </summary>
        public override void SetDefaultValues()
        {

        }
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            this.ValidateName<IndividualCallSetModel>(this);
            foreach (IndividualCallModel model in ListOfChannelOrGroup)
            {
                model.ValidateUnitId();
            }
        }

        public override int MaxChannelOrGroupCount
        {
            get
            {
                int maxValue, maxValuePart2;
                ProgrammableIndividualCallOptionsModel temp =
                    CurrentPersonalityModel.GetOption<ProgrammableIndividualCallOptionsModel>(ViewModelEnum.PROGRAMMABLEINDIVIDUALCALLMODEL);
                // Example: on a non-global page with SelectedIndividualCallNumber 20, ordinary
                // radios get 255 - 20 = 235. With no programmable options the offset is 10, giving
                // 245. The global page, XL-type radios and EDACSDirectTrunked radios get 255.
                if (!CurrentPersonalityModel.IsGlobalPage)
                {
                    if (temp != null)
                    {
                        maxValuePart2 = Convert.ToInt32(temp.SelectedIndividualCallNumber);
                    }
                    else
                    {
                        maxValuePart2 = 10;
                    }
                }
                else
                {
                    maxValuePart2 = 0;
                }
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                      || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.EDACSDirectTrunked
                        )
                {
                    maxValue = 255;
                }
                else
                {
                    maxValue = 255 - maxValuePart2;
                }

                return maxValue;
            }
        }
        public override void ValidateName<T>(T individualCallSet)
        {
            if (CurrentPersonalityModel != null)
            {
                // The argument is not used; this set's name is checked against every ICALL set in
                // the personality, with 8 passed through to ValidateDataElementName.
                List<DataElementModel> selectedElements = CurrentPersonalityModel.GetSets<IndividualCallSetModel>().Cast<DataElementModel>().ToList();
                CurrentPersonalityModel.ValidateDataElementName(this, selectedElements, 8);
            }
        }

        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }
    }
}
