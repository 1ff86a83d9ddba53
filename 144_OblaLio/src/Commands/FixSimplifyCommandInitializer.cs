using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the simplification of given sketch curves and faces
    /// (<see cref="FixSimplifyCommand"/>).
    /// </summary>
    public class FixSimplifyCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixSimplifyCommandInitializer(IInteractionWindow window, ICollection<ISketchCurve> curves, ICollection<INominalFace> faces, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Curves = curves ?? new List<ISketchCurve>();
            Faces = faces ?? new List<INominalFace>();
        }

        /// <summary>The sketch curves simplified.</summary>
        public ICollection<ISketchCurve> Curves { get; private set; }

        /// <summary>The faces simplified.</summary>
        public ICollection<INominalFace> Faces { get; private set; }

        public override ICommand GetCommand()
        {
            return new FixSimplifyCommand(window ?? InteractionWindow.ActiveWindow, Curves, Faces);
        }
    }
}
