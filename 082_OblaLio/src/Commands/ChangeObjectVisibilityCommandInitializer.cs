using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a show or hide of evaluations: Visible true shows them always, false hides
    /// them, null clears their visibility; in the selected view when InSelectedView is set, and of
    /// faces themselves (not their bodies) when FaceLevel is set.
    /// </summary>
    public class ChangeObjectVisibilityCommandInitializer : CommandInitializer
    {
        public ChangeObjectVisibilityCommandInitializer(ICollection<IEvaluation> evals, bool? visible, bool inSelectedView, bool faceLevel)
        {
            Evals = evals;
            Visible = visible;
            InSelectedView = inSelectedView;
            FaceLevel = faceLevel;
        }

        public ICollection<IEvaluation> Evals { get; private set; }

        public bool? Visible { get; private set; }

        public bool InSelectedView { get; private set; }

        public bool FaceLevel { get; private set; }

        /// <summary>
        /// The command in the active window, on the evaluations that carry a visibility.
        /// </summary>
        public override ICommand GetCommand()
        {
            ICollection<IEvaluation> evals;
            ChangeObjectVisibilityCommand.TryGetArguments(Evals, InSelectedView, FaceLevel, out evals);
            return new ChangeObjectVisibilityCommand(InteractionWindow.ActiveWindow, Visible, evals, false, InSelectedView, FaceLevel);
        }
    }
}
