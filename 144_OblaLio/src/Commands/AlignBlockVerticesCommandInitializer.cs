using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.BlockModeler;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an AlignBlockVerticesCommand: the block vertices and reference objects (as script
    /// selections) and the alignment.
    /// </summary>
    public class AlignBlockVerticesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlockVertex> vertices;
        private readonly ICollection<IEvaluation> referenceObjects;

        public AlignBlockVerticesCommandInitializer(IInteractionWindow window, ICollection<IBlockVertex> vertices, ICollection<IEvaluation> referenceObjects, AlignVerticesType type, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.vertices = vertices ?? new List<IBlockVertex>();
            this.referenceObjects = referenceObjects ?? new List<IEvaluation>();
            Type = type;
            BlockVertices = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.vertices.Cast<IEvaluation>().ToList());
            ReferenceObjects = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.referenceObjects.ToList());
        }

        public AlignBlockVerticesCommandInitializer(IInteractionWindow window, ICollection<IBlockVertex> vertices, ICollection<IEvaluation> referenceObjects, OblaLio.Api.V23.Scripting.Commands.AlignVerticesType type, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.vertices = vertices ?? new List<IBlockVertex>();
            this.referenceObjects = referenceObjects ?? new List<IEvaluation>();
            // The API's alignments are the block modeler's, in the same order (line, plane).
            Type = (AlignVerticesType)(int)type;
            BlockVertices = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.vertices.Cast<IEvaluation>().ToList());
            ReferenceObjects = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.referenceObjects.ToList());
        }

        /// <summary>The block vertices, as the script selects them.</summary>
        public IScriptSelectionObject BlockVertices { get; private set; }

        /// <summary>The reference line or plane objects, as the script selects them.</summary>
        public IScriptSelectionObject ReferenceObjects { get; private set; }

        public AlignVerticesType Type { get; private set; }

        public override ICommand GetCommand()
        {
            return new AlignBlockVerticesCommand(window ?? InteractionWindow.ActiveWindow, vertices, referenceObjects, Type);
        }
    }
}
