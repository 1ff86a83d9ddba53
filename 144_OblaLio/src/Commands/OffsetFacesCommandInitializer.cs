using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an offset of faces: the faces, the distance, the direction it was
    /// dragged in, the offset mode, copy and extrude type; and, for the journal, whether the
    /// distance came from a ruler dimension or a radius the user set.
    /// </summary>
    public class OffsetFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public double offset;
        public Direction? offsetDirection;
        public OffsetMode offsetMode;
        public ICollection<INominalFace> originalNomFaces;
        public bool copyFaces;
        public ExtrudeType extrudeType;

        public bool DimensionDriven;
        public double? Dimension;
        public IScriptSelectionObject Reference;
        public IEvaluation ReferenceEval;
        public bool UserSetRadius;
        public double? NewRadius;

        /// <summary>trackEvals: whether what the offset adds, changes and deletes is recorded.</summary>
        public OffsetFacesCommandInitializer(IInteractionWindow window, IRootContext context, double offset, Direction? offsetDirection, OffsetMode offsetMode,
            ICollection<INominalFace> faces, bool copyFaces, ExtrudeType extrudeType, bool trackEvals, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            Argument.IsNotNull("faces", faces);
            this.window = window;
            this.offset = offset;
            this.offsetDirection = offsetDirection;
            this.offsetMode = offsetMode;
            originalNomFaces = faces.ToList();
            this.copyFaces = copyFaces;
            this.extrudeType = extrudeType;
            Name = "Offset Faces";
        }

        public override ICommand GetCommand()
        {
            return new OffsetFacesCommand(InteractionWindow.ActiveWindow ?? window, offset, offsetDirection, offsetMode, originalNomFaces, copyFaces, extrudeType);
        }
    }
}
