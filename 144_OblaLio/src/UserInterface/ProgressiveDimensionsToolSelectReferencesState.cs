/*
 * Drives the step of the progressive dimensions tool in which the user picks references for
 * ordinate dimensions. Each cursor move or preselection change builds a fresh
 * AddOrdinateDimensionsCommand from the workflow manager's base line, stable reference pool and
 * annotation plane. It applies that command as a preview and copies its output candidates into the
 * manager's TransferCandidates. A click with candidates moves them into StableReferencesPool; a
 * click without any completes the command and returns to the initial state. IsValid, used as the
 * selection post filter while this state is active, decides which targets may be preselected.
 */
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SessionCore;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    public class ProgressiveDimensionsToolSelectReferencesState : AbstractMouseInteractionHandler, IProgressiveDimensionsStateHandle, ICustomRender, ISelectionPostFilter
    {
        private IProgressiveDimensionsWorkflowManager manager;
        private Point3D cursorPosition;
        private ILine cursorRay;
        /// <summary>
        /// Last command applied; ProcessEscape treats null as having nothing to abort.
        /// </summary>
        private AddOrdinateDimensionsCommand addCommand;
        public ProgressiveDimensionsToolSelectReferencesState(IInteractionWindow window) : base(window)
        {
        }

        public bool? PreselectionWhileDragging
        {
            get
            {
                return (bool?)true;
            }
        }

        /// <summary>
        /// Starts with no selection, preselection or references, so each visit to this state begins
        /// a new ordinate set.
        /// </summary>
        public void Enter(IProgressiveDimensionsWorkflowManager manager)
        {
            this.manager = manager;
            this.CurrentContext.SingleSelection = (IEvaluation)null;
            this.CurrentContext.Preselection = (IEvaluation)null;
            manager.StableReferencesPool.Clear();
            manager.TransferCandidates.Clear();
            this.Window.PushSelectionPostFilter((ISelectionPostFilter)this, true);
            this.Window.PreselectionChanged += new EventHandler(this.Window_PreselectionChanged);
        }

        public void Exit(IProgressiveDimensionsWorkflowManager manager)
        {
            // Removes the handler added in Enter; a handler made from the same method compares
            // equal, so the subscription is dropped.
            this.Window.PopSelectionPostFilter((ISelectionPostFilter)this, true);
            this.Window.PreselectionChanged -= new EventHandler(this.Window_PreselectionChanged);
        }

        public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // Only the left button flips arrows; picking itself goes through StartClick and Click.
            if (eventArgs.Button != MouseButtons.Left)
                return;
            DimensionUIHelper.TryFlipDimensionArrows(this.Window, this.CurrentContext, 1);
        }

        private void Window_PreselectionChanged(object sender, EventArgs e)
        {
            // Only the active window reacts. cursorRay is the ray stored at the last mouse move
            // and may be null, in which case the view's cursor ray is used.
            if (this.Window != InteractionWindow.ActiveWindow)
                return;
            this.UpdateSecondProjectedPickPoint(cursorRay);
            this.Refresh(true);
        }

        private void UpdateCursorPoint(ILine ray)
        {
            this.cursorRay = ray;
            // The ray's point on the annotation plane becomes the cursor position of the next
            // command.
            this.manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out this.cursorPosition);
            this.UpdateSecondProjectedPickPoint(ray);
        }

        private void UpdateSecondProjectedPickPoint(ILine ray)
        {
            while (true)
            {
                if (ray == null)
                    ray = this.Window.ActiveView.CursorRay.Ray;
                // The second projected pick point changes only while a preselection is hit; with
                // nothing hit, the manager keeps its previous value.
                if (this.CurrentContext.PreselectionHit != null && !this.CurrentContext.PreselectionHit.IsEmpty)
                {
                    Point3D point;
                    this.manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out point);
                    this.manager.SecondProjectedPickPoint = point;
                }
                break;
            }
        }

        public override void EndDrag(ILine cursorRay)
        {
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // Mouse moves use the candidate cache, while MouseDown and clicks refresh with it off,
            // so a committing pass recomputes candidates.
            this.UpdateCursorPoint(cursorRay.Ray);
            this.Refresh(true);
        }

        public override void MouseDown(ILine cursorRay)
        {
            this.Refresh(false);
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            // Unlike OnMouseMove, this keeps the previous cursor position.
            this.Refresh(true);
            return false;
        }

        private void Refresh(bool useCache)
        {
            // Cleared first because the command receives this list and its output is appended to
            // it; without clearing, candidates from earlier cursor positions would pile up.
            this.manager.TransferCandidates.Clear();
            this.ApplyCommand(useCache);
        }

        private bool ApplyCommand(bool useCache)
        {
            while (true)
            {
                // Without both the annotation plane and the parent, no command is built and the
                // result is false.
                if (!this.manager.AnnotationPlaneAndParentAvailable)
                    return false;
                IFramedEvaluation presentationParent = this.manager.TryGetAnnotationParent();
                IPlane plane = this.manager.TryGetAnnotationPlane();
                // A new command is built for every refresh: manager.BaseLine is the base reference
                // and StableReferencesPool holds the references already accepted.
                this.addCommand = new AddOrdinateDimensionsCommand(false, this.Window, this.CurrentContext.Preselection, this.manager.DimensionContext, presentationParent, plane, this.manager.BaseLine, this.manager.StableReferencesPool, this.manager.TransferCandidates, this.cursorPosition, this.manager, useCache);
                double secondsTick = SwissClock.SecondsTick;
                this.Window.Session.ApplyCommand((ICommand)this.addCommand);
                Trace.WriteLine(string.Format("AddOrdinateDimensionsCommand took {0:F2} seconds", (object)(SwissClock.SecondsTick - secondsTick)));
                // Result is true once a base presentation was found or created, even when no
                // candidates were found.
                if (addCommand.OutputTransferCandidates.Count > 0)
                    this.manager.TransferCandidates.AddRange((IEnumerable<DerivedGeometryPickResult>)addCommand.OutputTransferCandidates);
                return this.addCommand.Result;
            }
        }

        private bool CompleteCommand()
        {
            while (true)
            {
                bool completed = false;
                // The root part is made active around apply and complete, and the previous active
                // part is restored whether or not completion succeeds.
                this.manager.SetActivePartRootPart();
                if (this.ApplyCommand(false))
                {
                    completed = this.Window.Session.CompleteCommand(false, false);
                    if (completed)
                        this.manager.Tool.FireOnPropertiesChanged();
                }
                this.manager.RestoreActivePart();
                return completed;
            }
        }

        public override bool ProcessEscape()
        {
            // Returns false, leaving Escape unhandled, when no command has been applied in this
            // state yet.
            if (this.addCommand == null)
                return false;
            // Turns off the hole cache that the commands switch on, before aborting.
            NominalHoleDef.EnableCache(false);
            global::OblaLio.UserInterface.Session.Current.AbortCommand(false, false);
            this.manager.MoveToState((IProgressiveDimensionsStateHandle)new ProgressiveDimensionsToolInitialState(this.Window));
            return true;
        }

        private void ProcessClick(ILine cursorRay)
        {
            while (true)
            {
                UpdateCursorPoint(cursorRay);
                Refresh(false);
                // Worked case: a click that yields three candidates adds them to
                // StableReferencesPool and stays in this state, so the next Apply draws them as
                // ordinates from the base line. A later click with no candidates completes the
                // command and returns to the initial state.
                if (this.manager.TransferCandidates.Count == 0)
                {
                    if (this.CompleteCommand())
                        this.manager.MoveToState((IProgressiveDimensionsStateHandle)new ProgressiveDimensionsToolInitialState(this.Window));
                    break;
                } else if ((this.manager.TransferCandidates.Count > 0))
                    this.manager.StableReferencesPool.AddRange((IEnumerable<DerivedGeometryPickResult>)this.manager.TransferCandidates);
                break;
            }
        }

        public override void StartClick(ILine cursorRay)
        {
            this.ProcessClick(cursorRay);
        }

        public override void Click(ILine cursorRay)
        {
            this.ProcessClick(cursorRay);
        }

        public bool CanAcceptHandleMessages
        {
            get
            {
                return false;
            }
        }

        public bool AllowBodySelection
        {
            get
            {
                return false;
            }
        }

        public bool AllowSketchSelection
        {
            get
            {
                return false;
            }
        }

        public bool IsValid(IEvaluation target, bool preselection)
        {
            while (true)
            {
                // Checks run in order and the first match decides; for example, a datum axis is
                // accepted before the active-datum and deleted checks are reached.
                if (target == null)
                    return true;
                if (target is IDatumAxis)
                    return true;
                if (target == this.Window.ActiveDatum)
                    return false;
                if (target.IsDeleted)
                    return false;
                IDimensionExtensionLineJogHandle lineJogHandle = target as IDimensionExtensionLineJogHandle;
                // Jog handles count only with Index -1; other jog handles fall through to the
                // later checks.
                if (lineJogHandle != null && lineJogHandle.Index == -1)
                    return true;
                if (target is ICenterLine)
                    return true;
                if (target is ICarGridPresentationLineHandle)
                    return true;
                if (target is IVirtualSharpExtensionHandle)
                    return true;
                // A planar face whose normal is parallel to the plane's Z direction is accepted at
                // once; other faces go on to the projectibility test.
                if (target is INominalFace)
                {
                    INominalFace face = target as INominalFace;
                    IPlane plane = this.manager.TryGetAnnotationPlane();
                    if (plane != null && face.ModelerFace.IsPlanar() && face.ModelerFace.Normal().IsParallelTo(plane.DirZ))
                        return true;
                }
                if (target is IVirtualSharpPresentation)
                    return true;
                // Extension curve handles never reach the projectibility test below; they are
                // accepted only when their datum plane coincides with the annotation plane. A
                // handle on the dimension being created by the current CreateDimensionCommand is
                // also turned away.
                if (target is IDimensionExtensionCurveHandle)
                {
                    CreateDimensionCommand currentCommand = OblaLio.UserInterface.Session.Current.CurrentCommand as CreateDimensionCommand;
                    if (currentCommand != null && currentCommand.CreatedPresentation != null && (currentCommand.CreatedPresentation == target.GetParent<IDimensionPresentation>()))
                        return false;
                    if (!this.manager.AnnotationPlaneAndParentAvailable)
                        return false;
                    IDimensionPresentation parent = (target as IDimensionExtensionCurveHandle).Parent.Parent;
                    if (parent != null)
                    {
                        IDatum parent1 = parent.Parent as IDatum;
                        if (parent1 != null)
                        {
                            return Plane.Coincident(parent1.Plane, this.manager.TryGetAnnotationPlane());
                        }
                        break;
                    }
                    break;
                }
                ISketchCurve parentOrSelf = target.GetParentOrSelf<ISketchCurve>();
                // Generated sketch curves are rejected even if they would project.
                if (parentOrSelf != null && parentOrSelf.IsGeneratedCurve)
                    return false;
                if (!this.manager.AnnotationPlaneAndParentAvailable)
                    return false;
                // Any remaining target is accepted only if it has geometry that can be projected
                // onto the annotation plane.
                return DerivedGeometryFactory.HasProjectibleGeometry(target, this.manager.TryGetAnnotationPlane(), true);
            }
            return false;
        }

        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return true;
        }
    }
}
