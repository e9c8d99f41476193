/*
 * Loads the external speaker options view's XAML-declared controls; the code-behind adds no
 * handlers, fields or state of its own.
 */
#region Using directives

using System.Windows.Controls;

#endregion

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for ExternalSpeakerOptionsView.xaml
    /// </summary>
    public partial class ExternalSpeakerOptionsView
    {
        #region Constructor(s)

        public ExternalSpeakerOptionsView()
        {
            InitializeComponent();
        }
        #endregion
    }
}
