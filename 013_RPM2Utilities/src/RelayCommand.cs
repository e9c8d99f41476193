using System;
using System.Diagnostics;
using System.Windows.Input;

namespace RPM2_Utilities
{
    //A command whose sole purpose is to relay its functionality to other objects by 
    //invoking delegates. The default return value for the CanExecute method is 'true'.
    //<see cref="RelayCommand"/>
    public class RelayCommand : ICommand
    {
        readonly Action<object> _execute;
        readonly Predicate<object> _canExecute;

        //Creates a new command that can always execute.
        //<param name="execute">The execution logic.</param>
        public RelayCommand(Action<object> execute) : this(execute, null) { }

        //Creates a new command.
        //<param name="execute">The execution logic.</param>
        //<param name="canExecute">The execution status logic.</param>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            _execute = execute;
            _canExecute = canExecute;
        }

        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // A null predicate means the command is always enabled.
            return _canExecute == null || _canExecute(parameter);
        }

        /// <summary>
        /// Forwards to CommandManager.RequerySuggested, so WPF decides when to re-query CanExecute.
        /// That event holds handlers weakly, so a subscriber must keep its own reference to its
        /// handler.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// Does not consult CanExecute, so direct callers bypass the predicate.
        /// </summary>
        public void Execute(object parameter)
        {
            _execute(parameter);
        
        }
    }
}
