/*
 * Attaches a help string to elements and binds the Help command, which is F1 by default, for every
 * FrameworkElement. When the command runs, the application's help file opens at the element's
 * topic.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Forms;

namespace RPM2_View.Helper
{
    public static class HelpProvider
    {
        public static readonly DependencyProperty HelpStringProperty;

        static HelpProvider()
        {
            HelpStringProperty = DependencyProperty.RegisterAttached("HelpString", typeof(string), typeof(HelpProvider), null);
            // A class command binding covers all FrameworkElement instances, including those
            // created later.
            CommandManager.RegisterClassCommandBinding(typeof(FrameworkElement), new CommandBinding(ApplicationCommands.Help, Executed, CanExecute));
        }

        private static void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // CanExecute stays false when no string is set, so the command keeps routing up to an
            // ancestor that has one.
            if (HelpProvider.GetHelpString(sender as FrameworkElement) != null) { e.CanExecute = true;}           
        }
        private static void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // No parent control is passed. The topic is the help string of the element whose
            // binding handled the command.
            Help.ShowHelp(null, RPM2_Utilities.CommonFunctionalities.HelpFilePath("RPM2.chm"), HelpProvider.GetHelpString(sender as DependencyObject));            
        }

        public static string GetHelpString(DependencyObject obj)
        {
            if (obj != null)
            { return (string)obj.GetValue(HelpStringProperty); }
            return null;
        }

        public static void SetHelpString(DependencyObject obj, string value)
        {
          obj.SetValue(HelpStringProperty, value);
        }
    }
}
