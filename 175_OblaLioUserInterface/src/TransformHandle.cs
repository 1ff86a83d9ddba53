using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Represents a dragging handle that controls the location and orientation of a body.
    /// </summary>
    public abstract class TransformHandle : UIObject, ISelectionHitComparable
    {
        /// <summary>
        /// The name of the handle.
        /// </summary>
        protected readonly string name;
        /// <summary>
        /// The tool transformation starts as identity until the owning tool sets it at the start of
        /// a drag.
        /// </summary>
        private Matrix trans = Matrix.Identity;
        private bool justDragged;

        /// <summary>
        /// Builds a new <c>TransformHandle</c> in the given window.
        /// </summary>
        protected TransformHandle(string name, IInteractionWindow window)
            : base(window.RootUIObject)
        {
            this.name = name;
        }

        /// <summary>
        /// Builds a new <c>TransformHandle</c> in the given window.
        /// </summary>
        protected TransformHandle(IInteractionWindow window)
            : this("TransformHandle", window)
        {
        }

        /// <summary>
        /// Gets whether the handle is enabled.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Setting the same value again returns early, so the base setter runs only on a
                // real change.
                if (value == IsEnabled)
                {
                    return;
                }
                base.IsEnabled = value;
            }
        }

        /// <summary>
        /// Gets the current context useful for rendering.
        /// </summary>
        public override IInteractionContext CurrentContext
        {
            get
            {
                // The active tool's context is preferred. If there is no tool, or it reports a
                // null context, the base context is used. The cast requires any active tool to
                // implement IHasCurrentContext.
                return Window.ActiveTool != null ? ((IHasCurrentContext)Window.ActiveTool).CurrentContext ?? base.CurrentContext : base.CurrentContext;
            }
        }

        /// <summary>
        /// Gets whether the handle is highlighted.
        /// </summary>
        public bool IsHighlighted
        {
            get
            {
                // Requires the active tool to implement IHandleSite; a null active tool
                // returns false.
                return Window.ActiveTool != null && ((IHandleSite)Window.ActiveTool).SelectedHandle == this;
            }
        }

        /// <summary>
        /// Gets the name of the handle.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets an optional threshold to suppress little motions (deltas).
        /// </summary>
        protected virtual double? ForcedDistanceSnap
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the full transformation from the un-transformed coordinates. Equivalent to DraggingTransformation * ToolTransformation.
        /// </summary>
        public Matrix Transformation
        {
            // Dragging is applied before the tool transform in Matrix multiplication order;
            // swapping the operands changes the result.
            get { return DraggingTransformation * ToolTransformation; }
        }

        /// <summary>
        /// Gets the dragging custom transformation of the handle.
        /// </summary>
        public virtual Matrix DraggingTransformation
        {
            get { return Matrix.Identity; }
        }

        /// <summary>
        /// Gets or sets the transformation that was applied by the owning tool at
        /// the start of the drag to match its current location.
        /// </summary>
        public virtual Matrix ToolTransformation
        {
            get { return trans; }
            set { trans = value; }
        }

        /// <summary>
        /// Occurs after the mouse is moved that ends a dragging operation.
        /// </summary>
        public event EventHandler PreDragged;

        /// <summary>
        /// Raises the <see cref="TransformHandle.PreDragged"/> event for this object.
        /// </summary>
        /// <param name="e"></param>
        protected void OnPreDragged(EventArgs e)
        {
            EventHandler handler = PreDragged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Aborts a mouse-tool drag operation.
        /// </summary>
        public override bool AbortMouseOperation()
        {
            // Always reports the abort as handled.
            OnMouseOperationAborted(EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Performs rendering for the <c>UIObject</c>.
        /// </summary>
        /// <param name="render">A renderer to call with rendering operations.</param>
        /// <param name="pixelSize">The size of one screen pixel at the location of the object.</param>
        /// <param name="highLight">Whether the object should be drawn in the highlight color.</param>
        /// <returns>True if the code emitted blue lines that would be of interest to the pick tape.</returns>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Default empty implementation to avoid common programming errors.
            return false;
        }

        /// <summary>
        /// The default scale of the line chain (1.0 -> 100% of default size)
        /// </summary>
        protected virtual double DefaultLineChainScale { get { return 1.0; } }

        /// <summary>
        /// Gets the line chain associated with this handle.
        /// </summary>
        /// <param name="render"></param>
        /// <param name="hitRadius"></param>
        /// <returns></returns>
        public ITrimmedCurve GetLineChain(IGraphics render, out double hitRadius)
        {
            double? scaleHitRadius;
            // Hit testing in GetFirstHit uses the same scale and pixel size, so the chain returned
            // here matches the one that is picked.
            ITrimmedCurve lineChain = GetLineChain(render, render.PixelSize, DefaultLineChainScale, out scaleHitRadius);
            if (!scaleHitRadius.HasValue)
            {
                // When the subclass gives no radius, the session hit radius in pixels is converted
                // to model size. Example: 0.001 pixel size times 5 gives 0.005.
                hitRadius = render.PixelSize * Session.HitRadius;
                return lineChain;
            }
            hitRadius = scaleHitRadius.Value;
            return lineChain;
        }

        /// <summary>
        /// Gets the line chain associated with this handle. This must agree with the line chain that
        /// is rendered to the screen.
        /// </summary>
        /// <param name="render">The <c>IGraphics</c> that renders the screen.</param>
        /// <param name="pixelSize">The pixel size in meters.</param>
        /// <param name="scale">The scale parameter on default path size.</param>
        /// <param name="hitRadius">The radius for hit picking, or null if <c>Session.HitRadius</c> in pixels should be used.</param>
        /// <returns>The line chain.</returns>
        protected virtual ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            // The base handle has no geometry, so GetFirstHit never reports a hit for it.
            hitRadius = null;
            return null;
        }

        /// <summary>
        /// Gets whether this is the anchor handle, that is, not the one that is draggable. This is used
        /// to compute what the dragging vector should be when displayed on the command line when dimensions
        /// are displayed. For an example, when we see the radius box for a circle, we need to use have the
        /// displacement vector so that it can display the correct radius.
        /// </summary>
        public virtual bool IsAnchorHandle { get { return false; } }

        /// <summary>
        /// Indicates that we suppress this handle from being selected so that it is not pickable. E.g. a handle which is present on both sides
        /// if a plane, but in view mouse picking mode we only want to select one of them.
        /// </summary>
        /// <param name="primaryView">true => primary; false => secondary (flipped).</param>
        /// <returns>True to suppress.</returns>
        protected virtual bool SuppressHandleSelection(bool primaryView)
        {
            return false;
        }

        /// <summary>
        /// Performs gross hit detection.  For this kind of <c>UIObject</c>, it is usually better
        /// to just return the results of <see cref="UIObject.GetFirstHit"/>.
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="cursorRay"></param>
        /// <returns>The SelectionHit, or SelectionHit.Empty.</returns>
        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            // Checked first, so a suppressed handle never builds its line chain for picking.
            if (SuppressHandleSelection(renderer.IsPrimaryView))
            {
                return SelectionHit.Empty;
            }
            double? scaleHitRadius;
            ITrimmedCurve lineChain = GetLineChain(renderer, renderer.PixelSize, DefaultLineChainScale, out scaleHitRadius);
            if (lineChain == null)
            {
                return SelectionHit.Empty;
            }
            Point3D pos;
            // A subclass radius overrides the cursor ray's own radius; the hit point is where the
            // ray meets the curve within the chain's interval.
            if (lineChain.Curve.TryIntersectLine(lineChain.Interval, cursorRay.Ray, scaleHitRadius ?? cursorRay.HitRadius, out pos))
            {
                return new SelectionHit(this, pos, cursorRay.Ray);
            }
            return SelectionHit.Empty;
        }

        /// <summary>
        /// The units currently used to display scalar values for this handle.
        /// </summary>
        protected IUnits Units
        {
            get
            {
                // Same selection rules as UITextField.Units, but the default comes from the
                // current context rather than the window's root context. That context must
                // implement IHasUnits.
                IUnits documentUnits = ((IHasUnits)CurrentContext).Units;

                // Initialize small flag to false
                bool smallUnits = false;

                // Unlike the text field, there is no null-window guard here.
                foreach (IInteractionContext context in Window.Contexts.Values)
                {
                    ICollection<IEvaluation> evaluationsList = new Collection<IEvaluation>();

                    // Populate the list for evaluations to check.
                    if (context.Selection.Count > 0)
                    {
                        Collections.CollectionHelper.AddRange(evaluationsList, context.Selection);
                    }

                    if (context.Preselection != null)
                    {
                        evaluationsList.Add(context.Preselection);
                    }

                    foreach (IEvaluation evaluationToCheck in evaluationsList)
                    {
                        if (DocumentUnitHelper.GetUnits(evaluationToCheck).IsLengthScaleSmall)
                        {
                            IHasEvaluationWithUnits<IObjectUnits> evaluationWithUnitsToModify = null;

                            // Locate the nearest parent of evaluationToCheck which knows 
                            // its effective units and use the effective unit type.
                            evaluationWithUnitsToModify = DocumentUnitHelper.GetEffectiveUnitsParent(evaluationToCheck);

                            // If there can't be any more enclosing effective units, check if we found any
                            if (evaluationWithUnitsToModify != null)
                            {
                                Units sketchObjectUnits = evaluationWithUnitsToModify.DemandUnitsEval.Units as Units;

                                if (sketchObjectUnits != null)
                                {
                                    smallUnits = true;
                                    documentUnits = sketchObjectUnits;
                                    break;
                                }
                            }
                        }
                    }

                    if (smallUnits)
                    {
                        break;
                    }
                }

                if (!smallUnits && CurrentContext.Object != null && DocumentUnitHelper.GetUnits(CurrentContext.Object).IsLengthScaleSmall)
                {
                    IHasEvaluationWithUnits<IObjectUnits> evaluationWithUnitsToModify = null;

                    // Locate the nearest parent of CurrentContext.Object which knows 
                    // its effective units and use the effective unit type.
                    evaluationWithUnitsToModify = DocumentUnitHelper.GetEffectiveUnitsParent(CurrentContext.Object);

                    // If there can't be any more enclosing effective units, check if we found any
                    if (evaluationWithUnitsToModify != null)
                    {
                        Units sketchObjectUnits = evaluationWithUnitsToModify.DemandUnitsEval.Units as Units;

                        if (sketchObjectUnits != null)
                        {
                            documentUnits = sketchObjectUnits;
                        }
                    }
                }

                return documentUnits;
            }
        }

        /// <summary>
        /// Performs custom comparison with another handle so that handle hits can be properly compared.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        protected virtual int? CompareHandlesInSelection(TransformHandle other)
        {
            return null;
        }

        /// <summary>
        /// Overridden to perform custom comparison with another handle so that handle hits can be
        /// properly compared.
        /// </summary>
        /// <param name="myDistanceAway"></param>
        /// <param name="myDistanceAlong"></param>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
        {
            TransformHandle otherHandle = other.Target as TransformHandle;
            if (otherHandle != null)
            {
                // Each handle is asked about the other. A verdict from only one side is used as
                // is, and the other side's verdict is negated so it reads from this handle's view.
                int? thisExceptions = this.CompareHandlesInSelection(otherHandle);
                int? thatExceptions = otherHandle.CompareHandlesInSelection(this);
                if (thisExceptions == null && thatExceptions != null)
                {
                    return -thatExceptions.Value;
                }
                if (thisExceptions != null && thatExceptions == null)
                {
                    return thisExceptions.Value;
                }
                if (thisExceptions != null && thatExceptions != null)
                {
                    // When both sides answer, the result is used only if the two answers agree
                    // (one is the negation of the other). Conflicting answers give 0.
                    if (thisExceptions.Value == -thatExceptions.Value)
                    {
                        return thisExceptions.Value;
                    }
                }
            }
            // Zero leaves the ordering to the caller's distance-based comparison.
            return 0;
        }

        /// <summary>
        /// Returns true iff the handle was dragged and then stopped being dragged.
        /// Reset to false when the operation is complete.
        /// </summary>
        public bool IsJustDragged
        {
            get { return justDragged; }
            set { justDragged = value; }
        }

        /// <summary>
        /// Called when any TransformHandle loses focus.  Attempts to make the live edit more user-friendly.
        /// </summary>
        /// <param name="e"></param>
        public virtual void OnLoseFocus(EventArgs e)
        {
            // Losing focus clears the just-dragged state, so it never carries over to the next
            // focused handle.
            justDragged = false;
        }


        /// <summary>
        /// Raises the <see cref="UIObject.MouseOperationCompleted"/> event for this object.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseOperationCompleted(EventArgs e)
        {
            // Set before the base raises MouseOperationCompleted, so handlers already see
            // IsJustDragged as true.
            justDragged = true;
            base.OnMouseOperationCompleted(e);
        }
    }
}
