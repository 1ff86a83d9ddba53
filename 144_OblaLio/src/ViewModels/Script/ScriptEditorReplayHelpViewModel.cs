using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.Commands.FeatureTracking.Context;


namespace OblaLio.ViewModels.Script
{
    /// <summary>
    /// Represents the view model for a record help view.
    /// </summary>
    internal sealed class ScriptEditorReplayHelpViewModel : FeatureTrackBlockViewModel
    {
        /// <summary>
        /// Creates a new <see cref="ScriptEditorReplayHelpViewModel"/> instance base on the manager and id given.
        /// </summary>
        /// <param name="manager">The manager to use.</param>
        /// <param name="id">The moniker id.</param>
        /// <param name="index">The index of this block.</param>
        public ScriptEditorReplayHelpViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker id, int index)
            : base(manager, new FeatureTrackBlockViewMoniker(-1), false)
        {
        }

        /// <summary>
        /// Creates a new <see cref="ScriptEditorReplayHelpViewModel"/> instance base on the parameters given.
        /// </summary>
        /// <param name="title">The title to use.</param>
        /// <param name="state">The undo state to use.</param>
        /// <param name="hasScript">Flag stating whether it has a script.</param>
        /// <param name="loaded">Flag stating whether it is loaded or not.</param>
        /// <param name="hasChange">Flag stating whether it has a change or not.</param>
        /// <param name="hasError">Flag stating whether it has an error or not.</param>
        /// <param name="manager">The manager to use.</param>
        /// <param name="index">The index of this block.</param>
        /// <param name="selected">Flag stating whether it is selected or not.</param>
        public ScriptEditorReplayHelpViewModel(string title,
                                               UndoState state,
                                               bool hasScript,
                                               bool loaded,
                                               bool hasChange,
                                               bool hasError,
                                               IFeatureTrackManager manager,
                                               int index,
                                               bool selected = false)
            : base(manager, new FeatureTrackBlockViewMoniker(-1), false)
        {
            // Only these four flags are kept; hasScript, hasChange, state and index are accepted
            // and then dropped.
            this.HasError = hasError;
            this.Title = title;
            this.Loaded = loaded;
            this.Selected = selected;
        }


        /// <summary>
        /// The help block shows guidance only and keeps nothing in the replay file.
        /// </summary>
        public override IFeatureTrackPersistenceData CreatePersistenceDataData()
        {
            return null;
        }

        /// <summary>
        /// Gets or sets the title of the block.
        /// </summary>
        public override string Title
        {
            // Always empty, so this placeholder block shows no title.
            get
            {
                return string.Empty;
            }
            // Assignments are ignored, which makes the constructor's Title assignment a no-op.
            set
            {
            }
        }

        /// <summary>
        /// Gets the block id text.
        /// </summary>
        public override string BlockIdText
        {
            get
            {
                // No id text is shown, because every instance uses the fixed moniker -1.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the undo State of the block.
        /// </summary>
        public override UndoState State
        {
            get
            {
                // Always reports Registered, whatever undo state was passed to the constructor.
                return UndoState.Registered;
            }
        }

        /// <summary>
        /// Gets the display State of the block.
        /// </summary>
        public override UndoState DisplayState
        {
            get
            {
                // Mirrors State, so the displayed state is always Registered as well.
                return this.State;
            }
        }
    }
}
