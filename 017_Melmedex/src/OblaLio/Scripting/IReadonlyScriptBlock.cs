using System;
using OblaLio.Commands.Script;

namespace OblaLio.Scripting
{
    /// <summary>
    /// A script block whose script is fixed once made (a recorded command's or a method's script): callers read the
    /// type its script returns (null when it returns nothing; a block with a return type shows as a variable) and the
    /// record of the command it replays, and turn its tracking off when the block is made from a file or a method.
    /// </summary>
    public interface IReadonlyScriptBlock : IBlockBase
    {
        Type __ReturnType { get; }

        IFeatureTrackCommandInfo __CommandInfo { get; }

        bool __TrackingEnabled { get; set; }

        void __ClearPropertyCache();

        /// <summary>
        /// Keeps the editor state the block's command was recorded in: the model state the track
        /// reached with it and the document state it started from.
        /// </summary>
        void OnRecord(string state, OblaLio.UserInterface.IScriptObjectTracker<IEvaluation> documentState);
    }
}
