using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a FixSmallFacesCommand on given faces: the faces, as picked, and the area
    /// and width limits (null where a limit is not used).
    /// </summary>
    public class FixSmallFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixSmallFacesCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> faces, double? area, double? width, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Faces = faces;
            Area = area;
            Width = width;
        }

        /// <summary>The faces to fix, as picked.</summary>
        public ICollection<SelectionPoint> Faces { get; private set; }

        /// <summary>The largest area of a small face, or null.</summary>
        public double? Area { get; private set; }

        /// <summary>The largest width of a sliver face, or null.</summary>
        public double? Width { get; private set; }

        public override ICommand GetCommand()
        {
            return new FixSmallFacesCommand(window ?? InteractionWindow.ActiveWindow, Faces ?? new List<SelectionPoint>(), Area, Width);
        }
    }
}
