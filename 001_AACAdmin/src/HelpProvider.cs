using System;
using System.IO;

namespace AACAdmin
{
    /// <summary>
    /// Opens the AAC Admin help file (AACAdmin.chm beside the program).
    /// </summary>
    internal static class HelpProvider
    {
        private static readonly string HelpFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AACAdmin.chm");

        public static void ShowHelpTableOfContents()
        {
            System.Windows.Forms.Help.ShowHelp(null, HelpFileName, System.Windows.Forms.HelpNavigator.TableOfContents);
        }
    }
}
