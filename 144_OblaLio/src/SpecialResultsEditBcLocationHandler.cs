/*
 * Runs an interactive tool that re-picks the geometry a boundary condition applies to. Setting
 * IsEnabled is the lifecycle of the tool. Turning it on registers the completion command,
 * preselects the condition's current location, and subscribes to command-completed and
 * preselection events; turning it off undoes the subscriptions. While the tool is active, hits on
 * faces or mesh points are promoted to their parent when the condition references bodies only.
 * Completing takes one category of the current selection and runs a modify command that rewrites
 * the condition's faces, then ends the tool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio
{ 
    internal class SpecialResultsEditBcLocationHandler : BaseToolHandler, ISupportToolComplete
    {
        private SpecialResultsEditBcLocationTool tool;
        private INominalBoundaryCondition bc;
        /// <summary>
        /// Holds the window's enclosure-selection flag from before enabling, so that disabling can
        /// put it back. It is saved and restored only while the solution is a fluid solution.
        /// </summary>
        private bool allowSpecialResultsEnclosureSelection;

        static SpecialResultsEditBcLocationHandler()
        {
        }

        public SpecialResultsEditBcLocationHandler(IInteractionWindow window, INominalBoundaryCondition bc, SpecialResultsEditBcLocationTool tool)
            : base(window)
        {
            this.bc = bc;
            this.tool = tool;
        }

        /// <summary>
        /// The setter sets the base flag, then command handlers, then the selection, then the event
        /// subscriptions, in that order. Each subscription made when the value is true is removed
        /// again when the value is false.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;
                SetCommandHandlers(value);
                if (MainForm.Instance.SpecialResults.SolutionManager.IsFluidSolution())
                {
                    // The window's own value is saved before being forced to true, so the later
                    // restore returns the user's setting rather than true.
                    if (value)
                    {
                        allowSpecialResultsEnclosureSelection = ((IHostWindow)base.Window).AllowSpecialResultsEnclosureSelection;
                        ((IHostWindow)base.Window).AllowSpecialResultsEnclosureSelection = true;
                    }
                    else
                    {
                        ((IHostWindow)base.Window).AllowSpecialResultsEnclosureSelection = allowSpecialResultsEnclosureSelection;
                    }
                }
                if (value)
                {
                    // When the condition has mesh points, only the first one is preselected;
                    // otherwise all of its evaluations are.
                    if (bc.MeshPoints != null && bc.MeshPoints.Any())
                    {
                        IMeshPoint item = bc.MeshPoints.FirstOrDefault();
                        base.Window.RootContext.Selection = new List<IEvaluation>(CollectionHelper.Create(item));
                    }
                    else
                    {
                        base.Window.RootContext.Selection = new List<IEvaluation>(bc.Evals);
                    }
                }
                if (value)
                {
                    Session.Current.CommandCompleted += CommandCompleted;
                    base.Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
                }
                else
                {
                    Session.Current.CommandCompleted -= CommandCompleted;
                    base.Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;
                }
            }
        }

        /// <summary>
        /// The list is rebuilt rather than filtered, so the order of hits is kept. Each promoted
        /// hit keeps its approximate point and its distance along the ray.
        /// </summary>
        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (IsBodySelection && e.Hitlist.Count != 0)
            {
                SelectionHitList selectionHitList = new SelectionHitList();
                foreach (SelectionHit item in e.Hitlist)
                {
                    IEvaluation targetEvaluation = item.TargetEvaluation;
                    if (targetEvaluation is IMeshPoint || targetEvaluation is INominalFace)
                    {
                        selectionHitList.Add(new SelectionHit(targetEvaluation.Parent, item.ApproximatePoint, item.DistanceAlong));
                    }
                    else
                    {
                        selectionHitList.Add(item);
                    }
                }
                // The event's own list is emptied and refilled in place, because that list object
                // is how the replacement hits reach the window.
                e.Hitlist.Clear();
                e.Hitlist.AddRange(selectionHitList);
            }
        }

        public bool IsBodySelection => NominalBoundaryCondition.HasBodyReferenceOnly(bc.Type);

        /// <summary>
        /// Runs after any committed command. If the edited condition is no longer alive, for
        /// example after an undo or a delete, the tool cancels itself instead of acting on it.
        /// </summary>
        private void CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            if (!NominalHelper.IsAlive(bc))
            {
                tool.CancelInteraction();
            }
        }

        /// <summary>
        /// The add flag both registers and removes the execute and update callbacks. The command id
        /// must match the one used by InitializeToolGuideDialog and CompleteCommandName.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("EditBcLocationCompleteToolGuide", EditBcLocationCompleteToolGuide_Execute, EditBcLocationCompleteToolGuide_Update, add);
        }

        public override void StartClick(ILine cursorRay)
        {
            ((IHostWindow)base.Window).HandleSelection(base.CurrentContext);
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("EditBcLocationCompleteToolGuide"));
            base.InitializeToolGuideDialog(dialog);
        }

        private void EditBcLocationCompleteToolGuide_Execute(object sender, UICommandEventArgs e)
        {
            Complete();
        }

        /// <summary>
        /// Picks the first non-empty category in a fixed order: stored selections, components,
        /// bodies, meshes, faces, then mesh points. Items of later kinds are ignored. For example,
        /// a selection of two faces and one body produces refs holding only the body.
        /// </summary>
        private void CompleteOperation()
        {
            string localizedCommandName = Resources.SrBcEditLocationCommandName;
            ICollection<IEvaluation> refs = null;
            List<IStoredSelection> storedSelections = CurrentContext.Selection.OfType<IStoredSelection>().ToList();
            if (storedSelections.Any())
            {
                refs = CollectionHelper.Create(storedSelections.Cast<IEvaluation>());
            }
            if (refs == null)
            {
                List<IComponent> components = CurrentContext.Selection.OfType<IComponent>().ToList();
                if (components.Any())
                {
                    refs = CollectionHelper.Create(components.Cast<IEvaluation>());
                }
            }
            if (refs == null)
            {
                List<INominalBody> bodies = CurrentContext.Selection.OfType<INominalBody>().ToList();
                if (bodies.Any())
                {
                    refs = CollectionHelper.Create(bodies.Cast<IEvaluation>());
                }
            }
            if (refs == null)
            {
                List<IMesh> meshes = CurrentContext.Selection.OfType<IMesh>().ToList();
                if (meshes.Any())
                {
                    refs = CollectionHelper.Create(meshes.Cast<IEvaluation>());
                }
            }
            if (refs == null)
            {
                List<INominalFace> faces = CurrentContext.Selection.OfType<INominalFace>().ToList();
                if (faces.Count > 0)
                {
                    refs = CollectionHelper.Create(faces.Cast<IEvaluation>());
                }
            }
            if (refs == null)
            {
                List<IMeshPoint> meshPoints = CurrentContext.Selection.OfType<IMeshPoint>().ToList();
                if (meshPoints.Count > 0)
                {
                    refs = CollectionHelper.Create(meshPoints.Cast<IEvaluation>());
                }
            }
            // If the modify command returns false, no status is reported and the tool stays active
            // for another try.
            if (refs != null && OblaLio.Commands.SpecialResultsModifyCommand.Execute(new ModifyCommandTask(Helper), localizedCommandName, false, null, null))
            {
                Session.Current.StatusQueue.ReportStatus(Resources.SrBcEditLocationConfirmMessage, StatusMessageType.Information);
                tool.CancelInteraction();
            }
            // This local function captures refs and runs inside the modify command, so the face
            // update happens as part of that command.
            void Helper()
            {
                bc.Definition.UpdateFaces(refs);
            }
        }

        /// <summary>
        /// Enables the guide button only when the selection holds something that Complete can use.
        /// </summary>
        private void EditBcLocationCompleteToolGuide_Update(object sender, EventArgs e)
        {
            if (!(base.Window == null) && sender is UICommand uICommand)
            {
                uICommand.Enabled = CanComplete;
            }
        }

        /// <summary>
        /// Accepts the same six kinds that CompleteOperation checks. Whenever this is true, refs in
        /// CompleteOperation ends up non-null.
        /// </summary>
        public bool CanComplete => CurrentContext.Selection.Any((IEvaluation s) => s is INominalFace || s is INominalBody || s is IMesh || s is IMeshPoint || s is IStoredSelection || s is IComponent);

        public string CompleteCommandName => "EditBcLocationCompleteToolGuide";

        /// <summary>
        /// The guard here repeats the button's enable check, so calls made outside the button
        /// cannot run with an unusable selection.
        /// </summary>
        public void Complete()
        {
            if (CanComplete)
            {
                CompleteOperation();
            }
        }
    }
}
