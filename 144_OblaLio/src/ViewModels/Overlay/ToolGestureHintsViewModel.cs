/*
 * Keeps the gesture-hint commands in line with the active tool: the constructor hands
 * HandleActiveToolChanged to a WatchActiveTool held for the object's lifetime, and each call
 * raises Updating first, then replaces Commands.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using RalvoLio.ViewModels;
using OblaLio.Scripting;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Overlay
{
    /// <summary>
    /// The implementation of IToolGestureHintsViewModel for the OblaLio's Immersive UI
    /// </summary>
    internal class ToolGestureHintsViewModel : BaseViewModel, IToolGestureHintsViewModel
    {
        /// <summary>
        /// Occurs when is being updated.
        /// </summary>
        public event EventHandler Updating;

        /// <summary>
        /// Starts empty, but becomes null once a tool without IHasHudViewModelInfo becomes active,
        /// so readers must handle null.
        /// </summary>
        private ObservableCollection<ICommandViewModel> _Commands = new ObservableCollection<ICommandViewModel>();
        /// <summary>
        /// Gets or sets the commands.
        /// </summary>
        /// <value>
        /// The commands.
        /// </value>
        public ObservableCollection<ICommandViewModel> Commands
        {
            get { return _Commands; }
            private set
            {
                if (_Commands != value)
                {
                    _Commands = value;
                    Notify("Commands");
                }
            }
        }

        private readonly WatchActiveTool WatchTool;

        public ToolGestureHintsViewModel()
        {
            WatchTool = new WatchActiveTool(HandleActiveToolChanged);
        }

        private void HandleActiveToolChanged(object sender, ToolChangedEventArgs args)
        {
            if (Updating != null)
                Updating(this, new EventArgs());

            var ht = args.NewValue as IHasHudViewModelInfo;

            if (ht != null)
            {
                // A new collection is built each time, so the private setter sees a different
                // reference and raises Commands; a tool with three hints yields three
                // CommandViewModel entries in the same order.
                Commands = new ObservableCollection<ICommandViewModel>(ht.GestureHints.Select(c => CommandViewModel.Create(c)));
            }
            else
            {
                Commands = null;
            }
        }
    }
}
