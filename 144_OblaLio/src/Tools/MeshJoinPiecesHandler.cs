/*
 * Collects mesh targets and joins them by running a MeshStitchCommand, in one of two modes held in
 * State. In One mode each view click or tree pick adds a target through the base class, and once
 * two or more alive targets exist the command runs; its result mesh is then appended as a target
 * so later picks join onto it. In All mode every IMesh under the active design context's root part
 * is added, and one command covers them all. Two UI commands switch State. Enabling the tool
 * registers their handlers and tries a join on the meshes already selected. A MeshAreaDisplay is
 * created for One mode and disposed on switching to All or on disable.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Tools
{
    internal class MeshJoinPiecesHandler : BaseMeshClickHandler
    {
        /// <summary>
        /// All gathers every mesh of the design into one command; One works only on the targets the
        /// user picked.
        /// </summary>
        public enum JoinState
        {
            All,
            One
        }

        public JoinState State
        {
            get { return state; }
            set
            {
                // Setting the same value returns early, so the display is neither recreated nor
                // disposed twice.
                if (value == state)
                    return;
                state = value;
                switch (state)
                {
                    case JoinState.All:
                        // Switching to All disposes the display; switching to One creates one only
                        // if none exists, so repeated switches keep at most one instance.
                        if (meshAreaDisplay != null)
                        {
                            meshAreaDisplay.Dispose();
                            meshAreaDisplay = null;
                        }
                        break;
                    case JoinState.One:
                        if (meshAreaDisplay == null)
                            meshAreaDisplay = new MeshAreaDisplay();
                        break;
                }
            }
        }
        private MeshAreaDisplay meshAreaDisplay;
        /// <summary>
        /// The field starts at One without going through the setter, so no display exists until the
        /// tool is enabled or State changes.
        /// </summary>
        private JoinState state = JoinState.One;

        public MeshJoinPiecesHandler(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>
        /// Replaces all current targets with the given points and joins at once: One mode needs at
        /// least two alive targets, All mode needs one.
        /// </summary>
        public void Join(ICollection<ISelectionPoint> targets)
        {
            TargetPoints.Clear();
            TargetPoints.AddRange(targets);
            ExecuteCommand();
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;
                // Handlers for both join UI commands are added on enable and removed on disable.
                SetCommandHandlers(value);
                var previouslySelected = new List<SelectionPoint>(CurrentContext.SelectionPoints);
                // The existing selection is used only when enabling, when the undo manager is not
                // rolling and when something is selected. A selected mesh is added as it is; a
                // selected mesh point is replaced by its parent mesh (or itself) with its
                // selection info kept, so picking a point counts as picking its mesh.
                if (value && !(UndoManagerBase.Instance.IsRolling) && previouslySelected.Count > 0)
                {
                    foreach (var item in previouslySelected)
                    {
                        if (item.Target is IMesh)
                            TargetPoints.Add(item);
                        if (item.Target is IMeshPoint)
                            TargetPoints.Add(new SelectionPoint(item.Target.GetParentOrSelf<IMesh>(), item.SelectionInfo));
                    }
                    
                    // Runs even if no selected item was a mesh; ExecuteCommand then finds too few
                    // targets and returns false.
                    ExecuteCommand();
                }
                if (value && state == JoinState.One && meshAreaDisplay == null)
                {
                    // A display is created on enable in One mode when none exists yet.
                    meshAreaDisplay = new MeshAreaDisplay();

                }
                else if (!value && meshAreaDisplay != null)
                {
                    // Disabling disposes the display whatever State is.
                    meshAreaDisplay.Dispose();
                    meshAreaDisplay = null;
                }
            }
        }

        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers(
                "ToolGuideMeshJoinAll",
                MeshJoinAll_Execute,
                MeshJoinAll_Update,
                add);
            UICommandHelper.SetCommandHandlers(
                "ToolGuideMeshJoin",
                MeshJoinOne_Execute,
                MeshJoinOne_Update,
                add);
        }

        private void MeshJoinAll_Execute(object sender, UICommandEventArgs e)
        {
            State = JoinState.All;
            // Switching to All joins at once with the targets already present, provided at least
            // one is alive.
            ExecuteCommand();
        }

        /// <summary>
        /// The two update handlers keep the commands' checked marks in step with State, so exactly
        /// one is checked.
        /// </summary>
        private void MeshJoinAll_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = State == JoinState.All;
        }

        private void MeshJoinOne_Execute(object sender, UICommandEventArgs e)
        {
            // Switching to One runs nothing; it only changes State and ensures a display exists.
            State = JoinState.One;
        }

        private void MeshJoinOne_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = State == JoinState.One;
        }

        public override string Hint
        {
            get
            {
                switch (State)
                {
                    case JoinState.All:
                        return OblaLio.Properties.HintResources.MeshJoinAll;
                    case JoinState.One:
                        // In One mode the hint asks for a first click until an alive target
                        // exists, then shows the single-join hint.
                        if (AliveTargets.Count == 0)
                            return OblaLio.Properties.HintResources.MeshJoinClickTarget;
                        return OblaLio.Properties.HintResources.MeshJoinSingle;
                    default:
                        return string.Empty;
                }
            }
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // Shows both join commands as one button group, One first.
            dialog.AddButtonGroup(new UICommand[] {
                UICommandManager.Instance.GetUICommand("ToolGuideMeshJoin"),
                UICommandManager.Instance.GetUICommand("ToolGuideMeshJoinAll") });
        }

        public override bool ExecuteCommand()
        {
            // Example: after clicking mesh A there is one target and nothing runs; clicking B
            // gives two alive targets and the command runs on [A, B]. On success the result mesh
            // is appended, and any input now marked deleted drops out of the alive lists, so
            // clicking C joins C with the result.
            if (AliveTargets.Count > 1 && state == JoinState.One)
            {
                var command = new MeshStitchCommand(Window, AliveTargetPoints);
                if (Session.Current.ExecuteCommand(command))
                {
                    if (command.ResultMesh != null)
                        TargetPoints.Add(new SelectionPoint(command.ResultMesh));

                    UpdateHighlighting();
                }
                // Returns true whenever a command was attempted, even if the session reported
                // failure.
                return true;
            }


            if (AliveTargets.Count >= 1 && state == JoinState.All)
            {
                // Adds every mesh under the root part that is not already a target, compared with
                // Equals, so repeated runs do not duplicate entries.
                foreach (var eval in Window.GetActiveContext<IDesignContext>().RootPart.WalkChildren<IMesh>())
                {
                    if (!TargetPoints.Any(tp => Equals(tp.Target, eval)))
                        TargetPoints.Add(new SelectionPoint(eval));
                }

                var command = new MeshStitchCommand(Window, AliveTargetPoints);
                // Unlike One mode, this returns the session's result and neither refreshes
                // highlighting nor adds a result target.
                return Session.Current.ExecuteCommand(command);
            }
            // Reached when One mode has fewer than two alive targets or All mode has none.
            return false;
        }
    }
}
