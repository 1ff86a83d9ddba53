/*
 * Puts a plane tool into a dynamic mode in which the plane follows preselection until a left click
 * commits it, or skips that mode depending on what is already selected. Enabling the tool
 * subscribes to the window's preselection event and, when ForceDynamicPlane holds, runs Activate.
 * Disabling unsubscribes and runs Deactivate. Activate tries the current selection, then
 * TrySetPlaneFromNothing, then the preselection point, and sets DynamicDatumMode from the result.
 * While that mode is on, mouse moves and preselection changes call PreviewPlaneFromSelection,
 * left-button events are cancelled, and mouse-up calls SetPlane.
 */
#pragma warning disable 618
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Contains logic for creating datums and planes interactively.
    /// </summary>
    public abstract class DynamicPlaneTool : WindowTool
    {
        /// <summary>
        /// Read by Activate to choose its branch, and set to false by Deactivate while the tool is
        /// still in dynamic mode.
        /// </summary>
        public abstract bool ShowPlane { get; set; }

        public abstract void ClearPlane();

        /// <summary>
        /// Set only by the constructors; when false, DynamicDatumMode always reads false and
        /// disabling the tool does not run Deactivate.
        /// </summary>
        protected readonly bool enableDynamicPlane = true;
        protected DynamicPlaneTool(IInteractionWindow window)
            : this(window, true)
        {
        }

        protected DynamicPlaneTool(IInteractionWindow window, bool enableDynamicPlane)
            : base(window)
        {
            this.enableDynamicPlane = enableDynamicPlane;
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Returning on an unchanged value keeps the PreselectionChanged handler from being
                // added or removed twice.
                if (value == IsEnabled)
                {
                    return;
                }

                base.IsEnabled = value;
                IInteractionWindow window = Window;

                if (value)
                {
                    window.PreselectionChanged += PreselectionChanged;
                }
                else
                {
                    window.PreselectionChanged -= PreselectionChanged;
                }

                if (value)
                {
                    // Activate runs only when ForceDynamicPlane holds, which by default is the
                    // enableDynamicPlane flag.
                    if (ForceDynamicPlane)
                    {
                        this.Activate();
                    }
                }
                else
                {
                    if (this.enableDynamicPlane)
                    {
                        this.Deactivate();
                    }
                }
            }
        }
        
        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.None; }
        }

        protected abstract bool TrySetPlaneFromSelection(SelectionPoint selection);
        protected abstract bool TrySetPlaneFromSelection(ICollection<SelectionPoint> selection);

        /// <summary>
        /// Default for subclasses that cannot place a plane without a selection; returning false
        /// lets Activate fall through to the preselection point.
        /// </summary>
        protected virtual bool TrySetPlaneFromNothing()
        {
            return false;
        }

        protected abstract bool PreviewPlaneFromSelection(SelectionPoint selection);
        
        /// <summary>
        /// Commits the current plane: it ends dynamic mode and clears canEscapePlaneSelection, so a
        /// caller that wants escape allowed must set it afterwards, as OnMouseUp does.
        /// </summary>
        public virtual void SetPlane()
        {
            this.DynamicDatumMode = false;
            canEscapePlaneSelection = false;
        }

        protected virtual bool ForceDynamicPlane => enableDynamicPlane;

        /// <summary>
        /// Returns false on the first body WalkAllBodies yields, so only an empty walk returns
        /// true.
        /// </summary>
        protected static bool PartIsEmpty(IPart part)
        {
            foreach (INominalBody body in part.WalkAllBodies)
            {
                return false;
            }
            return true;
        }

        protected void Activate()
        {
            // During an undo or redo roll no plane is chosen; dynamic mode is switched off and the
            // method ends.
            if (UndoManagerBase.Instance.IsRolling)
            {
                DynamicDatumMode = false;
                return;
            }

            if (this.ShowPlane)
            {
                if (UseInitialSelection)
                {
                    IHasSelection window = CurrentContext;
                    ICollection<SelectionPoint> selection = window.SelectionPoints;
                    // A non-empty selection is used only when no super sketch is running;
                    // otherwise the selection is cleared, and in both cases dynamic mode ends.
                    if (selection.Count > 0 && !Session.ApplicationContext.SuperSketchContext.IsSuperSketching(null))
                    {
                        TrySetPlaneFromSelection(selection);
                    }
                    else
                    {
                        this.CurrentContext.ClearSelection();
                    }
                }
                DynamicDatumMode = false;
            }
            else
            {
                bool planeMoved = false;

				ICollection<SelectionPoint> selection = this.CurrentContext.SelectionPoints;

				// Don't allow planes on published xsection notes
				if (selection.Count > 0)
				{ 
					foreach (SelectionPoint point in selection)
					{
						if (point.Target is IPublishedPlanarCrossSectionNote)
						{
							// Returning here skips every DynamicDatumMode assignment below, so the
							// mode keeps its previous value.
							return;
						}
					}
	            
					if (TrySetPlaneFromSelection(selection))
					{
						planeMoved = true;
					}
				}
                
                // This runs even when the selection already placed the plane; success from either
                // call counts as planeMoved.
                if (TrySetPlaneFromNothing())
                {
                    planeMoved = true;
                }

                if (!planeMoved && !UndoManagerBase.Instance.IsRolling)
                {
                    // With nothing placed yet, the preselection point is tried next, and if that
                    // fails the active datum, if there is one, is handled.
                    if (!TrySetPlaneFromSelection(this.CurrentContext.PreselectionPoint))
                    {
                        if (Window.ActiveDatum != null)
                        {
                            var that = this as DynamicDatumTool;
                            // The 'is not' pattern is true when this tool is not a
                            // DynamicDatumTool or its AllowSSDatum is true. So the datum's plane
                            // is shown as a section unless AllowSSDatum is false and the datum
                            // holds sketch curve containers, in which case the active datum is
                            // cleared.
                            if (that is not {AllowSSDatum: false} || !Window.ActiveDatum.GetChildren<IDCMSketchCurveContainer>().Any())
                            {
                                ISectionPlane plane = SectionPlane.Create(NativeContextHelper.GetNativeEvalSpace(((IHasRootContext)this.Window).RootContext, (IEvaluation)this.Window.ActiveDatum),
                                    ((IPlanarEvaluation)this.Window.ActiveDatum).Plane);
                                ShowSectionCommand.Execute(Window, true, plane, false);
                            }
                            else
                            {
                                Window.ActiveDatum = null;
                            }
                        }
                    }

                    // Dynamic mode turns on here whatever the fallbacks did, so later mouse moves
                    // keep previewing.
                    DynamicDatumMode = true;
                }
                else
                {
                    // When a plane was placed, dynamic mode stays on only while ShowPlane is still
                    // false.
                    DynamicDatumMode = !ShowPlane;
                }

                // A drawing sheet with no visible views, or (when ShowPlane is false) a design
                // whose root part has no bodies, gets its plane committed at once through
                // SetPlane, which ends dynamic mode.
                if (((IHostWindow)this.Window).Object is IDrawingSheet drawingSheet && CollectionHelper.IsEmpty(drawingSheet.VisibleViews))
                {
                    SetPlane();
                }
                else if (!ShowPlane)
                {
                    if (this.CurrentContext is IDesignContext context && PartIsEmpty(context.RootPart))
                    {
                        SetPlane();
                    }
                }
            }
        }

        protected virtual void Deactivate()
        {
            // Hides the plane only if it was never committed; after SetPlane, DynamicDatumMode is
            // false and the plane stays shown.
            if (DynamicDatumMode)
            {
                ShowPlane = false;
            }
        }

        protected virtual bool UseInitialSelection => false;

        /// <summary>
        /// Cleared by SetPlane and set to true after a left-click commit in OnMouseUp.
        /// </summary>
        protected bool canEscapePlaneSelection;
        
        protected bool CanEscapePlaneSelection { get => canEscapePlaneSelection; set => canEscapePlaneSelection = value; }

        void PreselectionChanged(object sender, EventArgs eventArgs)
        {
            if (this.DynamicDatumMode)
            {
                // Previews from the preselection point of the window's root context, not from
                // CurrentContext.
                this.PreviewPlaneFromSelection(((IHasSelection)((IHasRootContext)this.Window).RootContext).PreselectionPoint);
            }           
        }

        public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            base.OnMouseDown(eventArgs, cursorRay);
            
            if (eventArgs.Button == System.Windows.Forms.MouseButtons.Left && this.DynamicDatumMode)
            {
                eventArgs.Cancel = true;
            }
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            base.OnMouseMove(eventArgs, cursorRay);

            IHasSelection rootContext = (IHasSelection)((IHasRootContext)this.Window).RootContext;
            // Previews from the point only when the root context reports no preselected object.
            if (this.DynamicDatumMode && rootContext.Preselection == null)
            {
                this.PreviewPlaneFromSelection(rootContext.PreselectionPoint);
            }

            if (eventArgs.Button == System.Windows.Forms.MouseButtons.Left && this.DynamicDatumMode)
            {
                eventArgs.Cancel = true;
            }
        }

        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            base.OnMouseUp(eventArgs, cursorRay);

            if (eventArgs.Button == System.Windows.Forms.MouseButtons.Left && this.DynamicDatumMode)
            {
                // SetPlane clears canEscapePlaneSelection, so the flag must be set after the call;
                // swapping the two lines would leave it false.
                this.SetPlane();
                canEscapePlaneSelection = true;
                eventArgs.Cancel = true;
            }
        }

        protected virtual string GenerateOptionalDatumNameInner(IDatum datum)
        {
            return string.Empty;
        }

        protected virtual bool ShouldStandardizeOrientationInner => true;

        /// <summary>
        /// The stored flag is masked by enableDynamicPlane, so when that flag is false every check
        /// of the mode fails, even after the setter assigns true.
        /// </summary>
        protected virtual bool DynamicDatumMode { get => dynamicDatumMode && enableDynamicPlane; set => dynamicDatumMode = value; }
        bool dynamicDatumMode;
    }
}
