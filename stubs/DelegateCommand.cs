// Stand-in for Prism 4's Microsoft.Practices.Prism.Commands.DelegateCommand, which no package registry
// here serves: a command that runs the action it is made with.
using System;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    public class DelegateCommand : ICommand
    {
        private readonly Action _execute;

        /// <summary>
        /// This stub accepts a null action, unlike Prism, which throws.
        /// </summary>
        public DelegateCommand(Action execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute();
        }
    }
}
