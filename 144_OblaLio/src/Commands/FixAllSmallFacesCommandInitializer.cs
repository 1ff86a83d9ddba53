using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a find-and-fix of small faces over the active window's part: the
    /// selection points of the problem areas (the ones fixed when the fix is from the selection,
    /// else the ones excluded), the faces that have no display, and the area and width limits
    /// (null where a limit is not used). The fixes to run may be set (<see cref="SetCommand"/>);
    /// otherwise the small faces are found when the command is made.
    /// </summary>
    public class FixAllSmallFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private List<IFixCommand> commands;

        public FixAllSmallFacesCommandInitializer(IInteractionWindow window, ICollection<ICollection<SelectionPoint>> points, double? area, double? width,
            bool showPopupProgressForm, bool fromSelection, ICommandInfo info = null)
            : this(window, points, null, area, width, showPopupProgressForm, fromSelection, info)
        {
        }

        public FixAllSmallFacesCommandInitializer(IInteractionWindow window, ICollection<ICollection<SelectionPoint>> points, ICollection<INominalFace> noDisplayFaces,
            double? area, double? width, bool showPopupProgressForm, bool fromSelection, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Points = points ?? new List<ICollection<SelectionPoint>>();
            NoDisplayFaces = noDisplayFaces ?? new List<INominalFace>();
            Area = area;
            Width = width;
            ShowPopupProgressForm = showPopupProgressForm;
            FromSelection = fromSelection;
        }

        /// <summary>The selection points of each problem area recorded.</summary>
        public ICollection<ICollection<SelectionPoint>> Points { get; private set; }

        /// <summary>The faces found that have no display.</summary>
        public ICollection<INominalFace> NoDisplayFaces { get; private set; }

        /// <summary>The largest area of a small face, or null.</summary>
        public double? Area { get; private set; }

        /// <summary>The largest width of a sliver face, or null.</summary>
        public double? Width { get; private set; }

        /// <summary>Whether the fixes report their progress text while they run.</summary>
        public bool ShowPopupProgressForm { get; private set; }

        /// <summary>Whether the recorded problem areas are the ones fixed (else the ones excluded).</summary>
        public bool FromSelection { get; private set; }

        /// <summary>Sets the fixes the command runs.</summary>
        public void SetCommand(List<IFixCommand> fixCommands)
        {
            commands = fixCommands;
        }

        public override ICommand GetCommand()
        {
            if (commands == null)
                commands = FindFixes();
            return new FixArrayCommand(commands, ShowPopupProgressForm, FromSelection);
        }

        /// <summary>
        /// The fix of the recorded areas when the fix is from the selection; else one fix of the
        /// small faces found in the bodies of the window's part, less those of the excluded areas.
        /// </summary>
        private List<IFixCommand> FindFixes()
        {
            IInteractionWindow activeWindow = window ?? InteractionWindow.ActiveWindow;
            var fixes = new List<IFixCommand>();
            if (FromSelection)
            {
                foreach (ICollection<SelectionPoint> area in Points)
                    fixes.Add(new FixSmallFacesCommand(activeWindow, area, Area, Width));
                return fixes;
            }

            var excluded = new HashSet<IEvaluation>(Points.SelectMany(p => SelectionPoint.Evaluations(p)));
            var faces = new List<INominalFace>();
            foreach (INominalBody body in CurrentPartHelper.GetRootPart(activeWindow).Bodies)
            {
                if (Area.HasValue)
                    faces.AddRange(FindFixHelper.FindSmallFaces(body, Area.Value));
                if (Width.HasValue)
                    faces.AddRange(FindFixHelper.FindSliverFacesUsingAcisDetect(body, Width.Value));
            }
            faces = faces.Where(f => !excluded.Contains(f)).Distinct().ToList();
            var command = new FixSmallFacesCommand(activeWindow, SelectionPoint.CreateCollection(faces.Cast<IEvaluation>()), Area, Width);
            command.AddNoDisplayFaces(NoDisplayFaces);
            fixes.Add(command);
            return fixes;
        }
    }
}
