using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SplitBlockFaceCommand: the block vertices (as a script selection).
    /// </summary>
    public class SplitBlockFaceCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlockVertex> vertices;

        public SplitBlockFaceCommandInitializer(IInteractionWindow window, ICollection<IBlockVertex> vertices, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.vertices = vertices ?? new List<IBlockVertex>();
            BlockVertexSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.vertices.Cast<IEvaluation>().ToList());
        }

        /// <summary>The block vertices, as the script selects them.</summary>
        public IScriptSelectionObject BlockVertexSelection { get; private set; }

        public override ICommand GetCommand()
        {
            return new SplitBlockFaceCommand(window ?? InteractionWindow.ActiveWindow, vertices);
        }
    }
}
