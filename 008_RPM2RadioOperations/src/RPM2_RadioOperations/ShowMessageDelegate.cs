/*
 * Callback that shows a message with a title and buttons and returns the WPF MessageBoxResult.
 */
using System.Windows;


namespace RPM2_RadioOperations
{
    public delegate MessageBoxResult ShowMessageDelegate(string msg,string title,MessageBoxButton btn);
}
