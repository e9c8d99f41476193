/*
 * Defines a MEF-exported Caliburn.Micro screen whose only behavior is setting its title from a
 * translated key.
 */
using Caliburn.Micro;
using static RPM2_Utilities.Translator;
using System.ComponentModel.Composition;

namespace RPM2_ViewModel

{
    [Export(typeof(HelpViewModel))]
    public class HelpViewModel : Screen
    {
        public HelpViewModel()
        {
            DisplayName = Translate.Translate("Helps").ToString();
        }
    }

}
