/*
 * Shows topics from a compiled help file in a browser control: SetHelpPage raises a static event
 * with the topic path, and each constructed view handles it by loading that topic from RPM2.chm in
 * the entry assembly's folder.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using System.IO;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for HelpView.xaml
    /// </summary>
    public partial class HelpView : UserControl
    {
        public HelpView()
        {
            InitializeComponent();
            // Every instance subscribes, so one SetHelpPage call reaches all views created so far.
            HelpProvider += this.HelpView_HelpProvider;
        }

        private void HelpView_HelpProvider(object sender, EventArgs e)
        {

            DirectoryInfo di = new FileInfo(Assembly.GetEntryAssembly().Location).Directory;

            if (sender == null)
            {
                this.wbHelp.Source = null;
            }
            else if (this.wbHelp.Source != null && sender.ToString() != this.wbHelp.Source.AbsoluteUri)
            {
                // For topic "intro.htm" this yields mk:@MSITStore:<exe
                // folder>\RPM2.chm::intro.htm.
                this.wbHelp.Source = new Uri("mk:@MSITStore:" + di + @"\RPM2.chm::" + sender.ToString());
            }
            else if (this.wbHelp.Source == null)
            {
                this.wbHelp.Source = new Uri("mk:@MSITStore:" + di + @"\RPM2.chm::" + sender.ToString());
            }
        }

     
        private static event EventHandler HelpProvider;
        public static void SetHelpPage(string url)
        {
            // Null or empty paths are ignored, as is any call made before a view exists.
            if (HelpProvider != null && !string.IsNullOrEmpty(url))
            {
                HelpProvider(url, null);
            }
        }
    }
}
