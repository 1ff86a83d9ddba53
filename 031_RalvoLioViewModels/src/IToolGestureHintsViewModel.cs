using System;
using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Interface represeting the list of gestures that can be selected while in a tool
    /// </summary>
    public interface IToolGestureHintsViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the list of gesture (click-on) commands
        /// </summary>
        ObservableCollection<ICommandViewModel> Commands { get; }

        /// <summary>
        /// Event fired when the gesture hints are changing
        /// </summary>
        event EventHandler Updating;
    }
}
