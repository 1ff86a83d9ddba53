using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a find-and-fix simplify: the groups of sketch curves and of faces fixed
    /// together. The fixes to run may be set (<see cref="SetCommand"/>); otherwise each recorded
    /// group of curves and of faces gets its fix when the command is made.
    /// </summary>
    public class FixAllSimplifyCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private List<IFixCommand> commands;

        public FixAllSimplifyCommandInitializer(IInteractionWindow window, IList<IList<ISketchCurve>> curveLists, IList<IList<INominalFace>> faceLists,
            bool showPopupProgressForm, bool fromSelection, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            CurveLists = curveLists ?? new List<IList<ISketchCurve>>();
            FaceLists = faceLists ?? new List<IList<INominalFace>>();
            ShowPopupProgressForm = showPopupProgressForm;
            FromSelection = fromSelection;
        }

        /// <summary>The groups of sketch curves simplified together.</summary>
        public IList<IList<ISketchCurve>> CurveLists { get; private set; }

        /// <summary>The groups of faces simplified together.</summary>
        public IList<IList<INominalFace>> FaceLists { get; private set; }

        /// <summary>The sketch curves of every group.</summary>
        public ICollection<ISketchCurve> Curves
        {
            get { return CurveLists.SelectMany(curves => curves).ToList(); }
        }

        /// <summary>The faces of every group.</summary>
        public ICollection<INominalFace> Faces
        {
            get { return FaceLists.SelectMany(faces => faces).ToList(); }
        }

        /// <summary>Whether the fixes report their progress text while they run.</summary>
        public bool ShowPopupProgressForm { get; private set; }

        /// <summary>Whether the fixes come from the selection rather than from found problem areas.</summary>
        public bool FromSelection { get; private set; }

        /// <summary>Sets the fixes the command runs.</summary>
        public void SetCommand(IEnumerable<IFixCommand> fixCommands)
        {
            commands = fixCommands.ToList();
        }

        public override ICommand GetCommand()
        {
            if (commands == null)
            {
                IInteractionWindow activeWindow = window ?? InteractionWindow.ActiveWindow;
                commands = new List<IFixCommand>();
                foreach (IList<ISketchCurve> curves in CurveLists)
                    commands.Add(new FixSimplifyCommand(activeWindow, curves, new List<INominalFace>()));
                foreach (IList<INominalFace> faces in FaceLists)
                    commands.Add(new FixSimplifyCommand(activeWindow, new List<ISketchCurve>(), faces));
            }
            return new FixArrayCommand(commands, ShowPopupProgressForm, FromSelection);
        }
    }
}
