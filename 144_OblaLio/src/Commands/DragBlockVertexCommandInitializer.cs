using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a DragBlockVertexCommand: the block point (as a script selection) and the cursor rays
    /// where the drag starts and ends.
    /// </summary>
    public class DragBlockVertexCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IBlockPoint point;

        public DragBlockVertexCommandInitializer(IInteractionWindow window, IBlockPoint point, ILine startLine, ILine endLine, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.point = point;
            StartLine = startLine;
            EndLine = endLine;
            Selection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(point != null ? new List<IEvaluation> { point } : new List<IEvaluation>());
        }

        /// <summary>The block point, as the script selects it.</summary>
        public IScriptSelectionObject Selection { get; private set; }

        public ILine StartLine { get; private set; }

        public ILine EndLine { get; private set; }

        public override ICommand GetCommand()
        {
            return new DragBlockVertexCommand(window ?? InteractionWindow.ActiveWindow, point, StartLine, EndLine);
        }
    }
}
