/*
 * Wraps an Action and an optional Func<bool> as a WPF ICommand, ignoring the command parameter and
 * letting CommandManager decide when CanExecute is re-queried.
 */
using System;
using System.Windows.Input;

namespace EvlaVia.WPF.UserControls.Windows.Carriers.PurolatorC
{
    public class RelayCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            // Forwarding to RequerySuggested lets WPF re-check CanExecute on its own input events,
            // so the command never raises the event itself.
            add => System.Windows.Input.CommandManager.RequerySuggested += value;
            remove => System.Windows.Input.CommandManager.RequerySuggested -= value;
        }

        /// <summary>
        /// With no predicate supplied, the command is always executable.
        /// </summary>
        public bool CanExecute(object parameter) => _canExecute == null || _canExecute();

        public void Execute(object parameter) => _execute();
    }
}
