using RalvoLio.ViewModels.Generic;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows.Media;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Event handler for <see cref="ICommandViewModel"/>
    /// </summary>
    /// <param name="sender">Command viewmodel that send the event</param>
    public delegate void CommandExecuteEvent(ICommandViewModel sender);

    /// <summary>
    /// Event handler for <see cref="ICommandViewModel"/>
    /// </summary>
    /// <param name="sender">Command viewmodel that send the event</param>
    /// <param name="action">The preview action to execute</param>
    public delegate void CommandPreviewEvent(ICommandViewModel sender, PreviewAction action);

    /// <summary>
    /// Interface defining a command in a command-centric GUI. Instances of a CommandViewModel are associated with a
    /// single CommandVisual (e.g. a button) at a time. Instances of CommandVisual are provided by the application
    /// to aggregate a collection of ICommandViewModel.
    /// </summary>
    public interface ICommandViewModel : IBaseViewModel, ICommand
    {
        /// <summary>
        /// Gets the unique identifier for this command
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets an image to be used for this commands representation in a GUI.
        /// </summary>
        /// <remarks>This image is selected from Document style resources.</remarks>
        ImageSource Image { get; }

        /// <summary>
        /// Gets the optional hint image for commands.
        /// </summary>
        /// <remarks>If there is no hint image, the default supplied hint image should be used instead</remarks>
        ImageSource HintImage { get; }

        /// <summary>
        /// Gets or sets a hint image size for the command.
        /// </summary>
        double HintImageSize { get; set; }

        /// <summary>
        /// Executes the command via a callback function provided in the Callback constructor.
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown if a callback function has not been assigned.</exception>
        void Execute();

        /// <summary>
        /// Gets the hint for this command (e.g. displayed when the user hovers the mouse).
        /// <para>Only used when ShowHint is true.</para>
        /// </summary>
        string Hint { get; }

        /// <summary>
        /// Gets the text for this command.
        /// </summary>
        string Text { get; }

        /// <summary>
        /// Gets the mnemonic to assciate with this command.
        /// </summary>
        /// <remarks>This property cannot be USED for anything.</remarks>
        [Obsolete("This will be removed in v20R1. Please use Alt Key Hints instead")]
        string Mneumonic { get; }

        /// <summary>
        /// Gets a value indicating whether the command has a corresponding help topic.
        /// </summary>
        bool HasHelpTopic { get; }

        /// <summary>
        /// Gets a value indicating whether the command has a corresponding help video.
        /// </summary>
        bool HasHelpVideo { get; }

        /// <summary>
        /// Gets a value indicating whether the command is enabled.
        /// </summary>
        bool Enabled { get; }

        /// <summary>
        /// Gets or sets a value indicating whereas the command should appear as checked in the GUI.
        /// </summary>
        bool Checked { get; set; }

        /// <summary>
        /// Gets a value indicating whether the command is visible.
        /// </summary>
        bool Visible { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the command is in "Preview" mode (e.g. is active but not 
        /// yet executed).
        /// </summary>
        bool Previewing { get; set; }

        /// <summary>
        /// Gets or sets a collection of child commands (commands that are "grouped" with this one)
        /// </summary>
        ObservableCollection<ICommandViewModel> Children { get; set; }

        /// <summary>
        /// Event fired when the command is exectued.
        /// </summary>
        event CommandExecuteEvent OnExecute;

        /// <summary>
        /// Event fired when the hint is interacted with.
        /// </summary>
        event EventHandler OnHintInteraction;

        /// <summary>
        /// Event fired when the command should be previewed (e.g. activated but not executed).
        /// </summary>
        event CommandPreviewEvent OnPreview;

        /// <summary>
        /// Gets or sets a value indicating whether this command is is large.
        /// </summary>
        bool LargeBitmaps { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show this command's hint
        /// </summary>
        bool ShowHint { get; set; }

        /// <summary>
        /// Gets a value indicating whether this command has been disposed.
        /// </summary>
        bool IsDisposed { get; }

        /// <summary>
        /// Event handler for when hint interacted with.
        /// </summary>
        void ExecuteHintInteraction();

        /// <summary>
        /// Trigger the update event.
        /// </summary>
        void Update();

        /// <summary>
        /// Gets the decoration of this command, or null if there is no decoration.
        /// </summary>
        Decoration? Decoration { get;  }

        /// <summary>
        /// Gets the required click gesture for this command execution
        /// </summary>
        ClickGesture ClickGesture { get; }

        /// <summary>
        /// Gets or sets a value indicatings whether embedded control mouse hook chaining is active which passes mouse events to
        /// the parent chain
        /// </summary>
        [Obsolete("This will be removed in v20R1. Please use standard .NET command execution instead")]
        bool EmbeddedMouseHookEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicatings whether embedded control keyboard hook chaining is active which pass keyboard events to
        /// the parent chain
        /// </summary>
        [Obsolete("This will be removed in v20R1. Please use standard .NET command execution instead")]
        bool EmbeddedKeyboardHookEnabled { get; set; }

        /// <summary>
        /// Gets the image key of the command.
        /// </summary>
        string ImageKey { get; }

        /// <summary>
        /// Gets or sets a value indicatings whether to hint is enabled
        /// </summary>
        bool HintEnabled { get; set; }

        /// <summary>
        /// Gets or sets an object to be associated with this command as generic data.
        /// </summary>
        object Tag { get; set; }
    }
}
