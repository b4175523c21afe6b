using System;
using System.Windows.Input;

namespace MP3ListagoWPF.Classes
{
    /// <summary>
    /// The command that the view models hand to their views: runs an action, enabled while a predicate holds.
    /// </summary>
    class CommandBase : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        /// <summary>
        /// Constructor - sets up the action to run and the predicate that enables it
        /// </summary>
        /// <param name="execute">Action run by the command</param>
        /// <param name="canExecute">True - the command can run</param>
        public CommandBase(Action<object> execute, Predicate<object> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// Raised whenever WPF asks again whether commands can run, so that controls enable and disable.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Handlers are passed to CommandManager, so enablement is rechecked whenever WPF
            // suggests a requery, not when the predicate's inputs change.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // A null predicate means the command is always enabled.
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            // The constructor accepts a null action, which throws only when the command runs.
            _execute(parameter);
        }
    }
}
