using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MergeBlockFacesCommand: the block faces merged (as a script selection).
    /// </summary>
    public class MergeBlockFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlockFace> faces;

        public MergeBlockFacesCommandInitializer(IInteractionWindow window, ICollection<IBlockFace> faces, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.faces = faces ?? new List<IBlockFace>();
            BlockFaceSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.faces.Cast<IEvaluation>().ToList());
        }

        /// <summary>The block faces, as the script selects them.</summary>
        public IScriptSelectionObject BlockFaceSelection { get; private set; }

        public override ICommand GetCommand()
        {
            return new MergeBlockFacesCommand(window ?? InteractionWindow.ActiveWindow, faces);
        }
    }
}
