/*
 * Adapts two delegates to ICommand: Execute calls the action, and CanExecute calls the predicate
 * or returns true when none was given.
 */
using System;
using System.Windows.Input;

namespace AACAdmin.ViewModels
{
    /// <summary>
    /// A command that relays Execute and CanExecute to delegates; without a predicate it can always execute.
    /// </summary>
    public class RelayCommand : ICommand
    {
        readonly Action<object> execute;
        readonly Predicate<object> canExecute;

        public RelayCommand(Action<object> execute) : this(execute, null) { }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            // A missing action fails here at construction rather than on the first Execute.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute(parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            // There is no event of its own: handlers join CommandManager.RequerySuggested, so WPF
            // asks CanExecute again whenever it requeries, such as after input or focus changes.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}
