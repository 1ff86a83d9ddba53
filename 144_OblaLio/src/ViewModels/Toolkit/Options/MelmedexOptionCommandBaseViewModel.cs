/*
 * Abstract base for option controls backed by a named UI command. It copies the command's Enabled
 * and Visible state into the view model whenever the command reports an update, then lets the
 * subclass copy anything more in OnUpdate. It also acts as a WPF ICommand: CanExecute follows
 * Enabled, and Execute asks the command manager to run the command by name. Dispose detaches the
 * weak event handlers, and it does so only once.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using OblaLio.AddInLibrary;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using ToolTip = System.Windows.Controls.ToolTip;

namespace OblaLio.ViewModels.Toolkit.Options
{
    internal abstract class MelmedexOptionCommandBaseViewModel : OptionBaseViewModel, IDisposable, ICommand
    {
        private readonly UICommand _command;
        private readonly string _commandName;
        /// <summary>
        /// When true, a disabled command is also hidden, not just greyed out.
        /// </summary>
        private readonly bool _hideOnDisabled;

        private object _commandParameter;
        private bool _isDisposed;

        public string Hint
        {
            get { return _command.Hint; }
            set { _command.Hint = value; }
        }

        public string CommandName
        {
            get { return _command.CommandName; }
        }

        public object CommandParameter
        {
            get { return _commandParameter; }
            set { SetProperty(ref  _commandParameter, value); }
        }

        protected bool IsDisposed
        {
            get { return _isDisposed; }
        }

        protected UICommand UICommand
        {
            get { return _command; }
        }

        /// <summary>
        /// Wraps the UI command of that name and takes its state now; its Updated and Execute
        /// events are followed weakly, so the command does not keep this view model alive.
        /// </summary>
        protected MelmedexOptionCommandBaseViewModel(string commandName, bool hideOnDisabled)
        {
            _commandName = commandName;
            _hideOnDisabled = hideOnDisabled;
            _command = UICommandManager.Instance.GetUICommand(commandName);
            WeakEventManager<UICommand, EventArgs>.AddHandler(_command, "Updated", CommandUpdated);
            WeakEventManager<UICommand, EventArgs>.AddHandler(_command, "Execute", CommandExecute);
            // OnUpdate is abstract and is called here from the base constructor, so a subclass
            // override runs before the subclass constructor body and cannot rely on fields that
            // body sets.
            Update();
        }

        private void CommandUpdated(object sender, EventArgs e)
        {
            Update();
        }

        private void CommandExecute(object sender, EventArgs e)
        {
            OnExecute(_command);
        }

        /// <summary>
        /// Enabled and Visible are written only when they differ, so no change notification is sent
        /// when nothing changed.
        /// </summary>
        protected void Update()
        {
            if (Enabled != _command.Enabled)
                Enabled = _command.Enabled;

            // For example, Visible=true and Enabled=false give visible=false when _hideOnDisabled
            // is set, and visible=true when it is not.
            bool visible = _command.Visible && (!_hideOnDisabled || _command.Enabled);
            if (Visible != visible)
                Visible = visible;

            OnUpdate(_command);
        }

        protected virtual void OnExecute(UICommand command)
        { }

        protected abstract void OnUpdate(UICommand command);

        /// <summary>
        /// _isDisposed makes later calls do nothing; the handlers are removed only on the disposing
        /// path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {
                    WeakEventManager<UICommand, EventArgs>.RemoveHandler(_command, "Updated", CommandUpdated);
                    WeakEventManager<UICommand, EventArgs>.RemoveHandler(_command, "Execute", CommandExecute);
                }
                _isDisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        public event EventHandler CanExecuteChanged;
        /// <summary>
        /// The parameter is ignored; the answer is the current Enabled value.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return Enabled;
        }

        /// <summary>
        /// The command is run by name through the manager; neither the parameter nor
        /// CommandParameter is passed on.
        /// </summary>
        public void Execute(object parameter)
        {
            UICommandManager.Instance.ExecuteUICommand(_command.CommandName);
        }

        /// <summary>
        /// CanExecuteChanged is raised when Enabled changes, so WPF controls bound to this ICommand
        /// re-query CanExecute.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName= null)
        {
            if (propertyName == nameof(Enabled))
                CanExecuteChanged?.Invoke(this, new EventArgs());
            base.OnPropertyChanged(propertyName);
        }
    }
}
