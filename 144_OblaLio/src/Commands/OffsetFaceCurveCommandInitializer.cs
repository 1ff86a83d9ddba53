using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an offset of sketch curves across the faces they lie on
    /// (<see cref="OffsetFaceCurveCommand"/>): the offset and each curve with its face.
    /// </summary>
    public class OffsetFaceCurveCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public OffsetFaceCurveCommandInitializer(IInteractionWindow window, double offset, IDictionary<ISketchCurve, INominalFace> faceCurves, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Offset = offset;
            FaceCurves = faceCurves ?? new Dictionary<ISketchCurve, INominalFace>();
        }

        /// <summary>The offset distance (negative: the other side).</summary>
        public double Offset { get; private set; }

        /// <summary>The curves offset, each with the face it lies on.</summary>
        public IDictionary<ISketchCurve, INominalFace> FaceCurves { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow target = window ?? InteractionWindow.ActiveWindow;
            return new OffsetFaceCurveCommand(target.RootContext, null, FaceCurves, null, Offset);
        }
    }
}
