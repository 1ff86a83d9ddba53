using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.BlockModeler;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ConvertBlockFaceCommand: the block faces, side and end vertices (as script selections),
    /// the conversion and the element shape.
    /// </summary>
    public class ConvertBlockFaceCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlockFace> faces;
        private readonly ICollection<IBlockVertex> sideVertices;
        private readonly ICollection<IBlockVertex> endVertices;

        public ConvertBlockFaceCommandInitializer(IInteractionWindow window, ICollection<IBlockFace> faces, ICollection<IBlockVertex> sideVertices, ICollection<IBlockVertex> endVertices, ConvertBlockType? convertType, ElementShapeType? elementShape, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.faces = faces ?? new List<IBlockFace>();
            this.sideVertices = sideVertices ?? new List<IBlockVertex>();
            this.endVertices = endVertices ?? new List<IBlockVertex>();
            ConvertType = convertType;
            ElementShape = elementShape;
            FaceSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.faces.Cast<IEvaluation>().ToList());
            SideVertexSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.sideVertices.Cast<IEvaluation>().ToList());
            EndVertexSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.endVertices.Cast<IEvaluation>().ToList());
        }

        /// <summary>The block faces, as the script selects them.</summary>
        public IScriptSelectionObject FaceSelection { get; private set; }

        /// <summary>The side vertices of a mapped face, as the script selects them.</summary>
        public IScriptSelectionObject SideVertexSelection { get; private set; }

        /// <summary>The end vertices of a mapped face, as the script selects them.</summary>
        public IScriptSelectionObject EndVertexSelection { get; private set; }

        /// <summary>The conversion (none: only the element shape changes).</summary>
        public ConvertBlockType? ConvertType { get; private set; }

        /// <summary>The element shape (none: kept).</summary>
        public ElementShapeType? ElementShape { get; private set; }

        public override ICommand GetCommand()
        {
            return new ConvertBlockFaceCommand(window ?? InteractionWindow.ActiveWindow, faces, ConvertType, ElementShape, sideVertices, endVertices);
        }
    }
}
