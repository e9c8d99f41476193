using System.Windows;

namespace AACAdmin
{
    /// <summary>Interaction logic for App.xaml: AAC Admin starts with MainWindow (StartupUri).</summary>
    public partial class App : Application
    {
    }
}
