/*
 * Base for view models: wraps UI commands, given by name or by instance, into command view models
 * and raises property change events, which stop once the object is disposed.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

using RalvoLio.ViewModels;

using OblaLio.UICommands;

namespace OblaLio.ViewModels
{
    public abstract class BaseViewModel : DisposableWithNotify, IBaseViewModel
    {
        protected ICommandViewModel Wrap(string commandName)
        {
            // A null or empty name yields null without looking up any command.
            if (string.IsNullOrEmpty(commandName))
                return null;
            
            return CommandViewModel.Create(UICommandManager.Instance.GetUICommand(commandName), false);
        }

        protected ICommandViewModel Wrap(UICommand command)
        {
            return CommandViewModel.Create(command, false);
        }

        protected void Dispose(IBaseViewModel viewModel)
        {
            if (viewModel != null)
                viewModel.Dispose();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangedEventHandler PropertyChanging;

        /// <summary>
        /// CallerMemberName fills in name, so a setter calls Notify() with no argument. Both events
        /// are raised after the caller has stored its new value, and nothing is raised once
        /// IsDisposed is true.
        /// </summary>
        public void Notify([CallerMemberName] string name = null)
        {
            if (IsDisposed)
                return;

            if (PropertyChanging != null)
                PropertyChanging(this, new PropertyChangedEventArgs(name));

            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
    
}
