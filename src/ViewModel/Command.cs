/*
 * Wraps a parameterless Action as an ICommand that can always execute and ignores the command
 * parameter.
 */
using System;
using System.Windows.Input;
namespace TeamPlayer4.ViewModel
{
    public class Command : ICommand
    {
        readonly Action _action;
        public Command(Action action)
        {
            _action = action;
        }
        public void Execute(object parameter)
        {
            // Runs the stored action once per call.
            _action();
        }
        public bool CanExecute(object parameter)
        {
            return true;
        }
        public event EventHandler CanExecuteChanged;
    }
}
