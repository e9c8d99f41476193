/*
 * Caliburn screen whose only behaviour is to set its display name to the translation of the key
 * "SamPag" when constructed.
 */
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

using Caliburn.Micro;
using System.ComponentModel.Composition;

namespace RPM2_ViewModel
{
    [Export(typeof(BasicControlStylesSamplesViewModel))]
    public class BasicControlStylesSamplesViewModel : Screen
    {
        #region data members
        private readonly IRPMEventAggregator _eventAggregator;
        #endregion data members

        #region constructors
        public BasicControlStylesSamplesViewModel()
        {
            DisplayName = Translate.Translate("SamPag").ToString();
        }
        #endregion constructors

    }
}
