using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a BlockMeshMatchVertexCommand: the high and low block vertices (as script selections).
    /// </summary>
    public class BlockMeshMatchVertexCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IBlockVertex highVertex;
        private readonly IBlockVertex lowVertex;

        public BlockMeshMatchVertexCommandInitializer(IInteractionWindow window, IBlockVertex highVertex, IBlockVertex lowVertex, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.highVertex = highVertex;
            this.lowVertex = lowVertex;
            HighVertex = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(highVertex != null ? new List<IEvaluation> { highVertex } : new List<IEvaluation>());
            LowVertex = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(lowVertex != null ? new List<IEvaluation> { lowVertex } : new List<IEvaluation>());
        }

        /// <summary>The high block vertex, as the script selects it.</summary>
        public IScriptSelectionObject HighVertex { get; private set; }

        /// <summary>The low block vertex, as the script selects it.</summary>
        public IScriptSelectionObject LowVertex { get; private set; }

        public override ICommand GetCommand()
        {
            return new BlockMeshMatchVertexCommand(window ?? InteractionWindow.ActiveWindow, highVertex, lowVertex);
        }
    }
}
