/*
 * Drives the drawing-view mini toolbar for a set of selected existing views, whose settings may
 * match or differ. Reads fold the views into one value and give null when any view is deleted or
 * the views disagree. Each change builds one setter delegate per view and runs the list through
 * Commands.ExecuteSetterDelegateListCommand. It uses the undo tag of the matching PropertyData
 * from the first existing-view proxy, then journals the change once. Construction checks whether
 * the views can be reoriented and subscribes to the render mode command; disposal undoes both.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.UserInterface;
using Drawing = OblaLio.Drawing;

namespace OblaLio
{
    /// <summary>
    /// The driver that is currently driving the mini toolbar for a selected drawing view
    /// </summary>
    internal class DrawingViewSelectDriver : DrawingViewMiniToolbarDriver
    {
        /// <summary>
        /// The selected views, kept as passed in. Every read and every setter walks this collection
        /// in its order.
        /// </summary>
        private readonly ICollection<IDrawingView> drawingViews;
        /// <summary>
        /// Stays true until RegisterListeners finds a view that cannot be reoriented. Dispose uses
        /// it to show the trimetric command again only when this driver hid it.
        /// </summary>
        private bool isReorientable;

        /// <summary>
        /// Holds a single ExistingDrawingViewPropertiesProxy. It supplies only PropertyData and
        /// undo tags; the values themselves are set on the views directly.
        /// </summary>
        private readonly List<DynamicPropertyList> propertyLists;

        /// <summary>
        /// Drives the toolbar for the selected views: their properties go through one
        /// existing-view proxy; the trimetric command is hidden when a view cannot be reoriented.
        /// </summary>
        public DrawingViewSelectDriver(IInteractionWindow window, IDrawingSheet sheet, DrawingViewMiniToolbar drivenMiniToolbar, ICollection<IDrawingView> drawingViews)
            : base(window, sheet, drivenMiniToolbar)
        {
            this.drawingViews = drawingViews;
            this.isReorientable = true;
            // ToArray copies the views at this moment, so the proxy sees the selection as it stood
            // at construction.
            this.propertyLists = new List<DynamicPropertyList> { new ExistingDrawingViewPropertiesProxy(System.Linq.Enumerable.ToArray(drawingViews)) };
            // Runs after the fields are set, because the reorientability check walks drawingViews.
            RegisterListeners();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if(isReorientable == false)
                        DrawingViewMiniToolbarDriver.SafelySetVisible(this.DrawingViewOrientationModeTrimetricCommand, true);
                    if (this.DrawingViewRenderModeCommand != null)
                    {
                        // Mirrors the += in RegisterListeners, so the command no longer calls into
                        // this driver after disposal.
                        this.DrawingViewRenderModeCommand.Execute -= this.drawingViewRenderMode_Execute;
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Hides the trimetric orientation command when any view cannot be reoriented. It also
        /// hooks the render mode command, so pressing it applies a mode to all selected views.
        /// </summary>
        private void RegisterListeners()
        {
            if (IsReorientable() == false)
            {
                this.isReorientable = false;
                this.DrawingViewOrientationModeTrimetricCommand.Visible = false;
            }
            this.DrawingViewRenderModeCommand.Execute += this.drawingViewRenderMode_Execute;
        }

        /// <summary>
        /// Returns false at the first view whose IsReorientable is false; an empty collection gives
        /// true. Every view is cast to ISpinnable, so a view that does not implement it throws
        /// InvalidCastException.
        /// </summary>
        private bool IsReorientable()
        {
            bool ret = true;

            foreach(IDrawingView drawingView in this.drawingViews)
            {
                if(((ISpinnable)drawingView).IsReorientable == false)
                {
                    ret = false;
                    break; 
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns true at the first deleted view. The reads use it to report no value instead of
        /// inspecting a deleted view.
        /// </summary>
        private bool DrawingViewDeleted()
        {
            bool ret = false;

            foreach (IDrawingView drawingView in this.drawingViews)
            {
                if (((IDeleteStateProvider)drawingView).IsDeleted)
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the first element that Walk.Filter yields from propertyLists as
        /// ExistingDrawingViewPropertiesProxy, or null. The constructor always adds one, and the
        /// setters read its PropertyData without a null check.
        /// </summary>
        private ExistingDrawingViewPropertiesProxy GetFirstPropertyProxy()
        {
            foreach (ExistingDrawingViewPropertiesProxy viewPropertyProxy in Walk.Filter<ExistingDrawingViewPropertiesProxy>(this.propertyLists))
            {
                return viewPropertyProxy;
            }
            return null;
        }

        #region Value Change Notification

        /// <summary>
        /// The change overrides forward to private helpers that act on every selected view
        /// directly, not through the proxy.
        /// </summary>
        protected override void OnRestoreView(NamedProjectionView newProjection)
        {
            RestoreView(newProjection);
        }

        protected override void OnScaleTypeChanged(Drawing.ViewScaleOptions scaleType)
        {
            SetCurrentScaleMode(scaleType);
        }

        protected override void OnScaleValueChanged(ScaleValuePair scaleValue)
        {
            SetCurrentScaleValue(scaleValue);
        }

        protected override void OnRenderModeChanged(DrawingViewRenderingModes renderMode)
        {
            SetCurrentRenderingMode(renderMode);
        }

        private void SetCurrentScaleMode(Drawing.ViewScaleOptions options)
        {
            IList<Pair<SetterDelegate, object>> pairs = new List<Pair<SetterDelegate, object>>();
            foreach (IDrawingView drawingView in drawingViews)
            {
                SetterDelegate setter = (value) =>
                {
                    IDrawingView view = ((IDrawingView)value);
                    // This is read when the setter runs, not when it is built. A mixed selection
                    // (null) lets the change go ahead. A selection already uniformly at options
                    // returns here; for example, all views Linked with options Linked.
                    ViewScaleOptions? currentScale = GetCurrentScaleType();
                    if (currentScale.HasValue && options == currentScale.Value)
                        return;

                    // Parent (linked to the parent view) is never applied from here, so picking it leaves the views as they
                    // are.
                    if (options == ViewScaleOptions.LinkedToView)
                        return;

                    // The scale change is applied to the view that FindDeterminantView returns for
                    // this view, which need not be the view itself.
                    IDrawingView determinantView = DrawingViewHelper.FindDeterminantView(view);

                    // Independent keeps the determinant view's present scale as its fixed value.
                    if (options == ViewScaleOptions.Independent)
                        DrawingViewHelper.SetDrawingViewScaleIndependentCommand(determinantView, determinantView.Scaling.Scale);

                    if (options == ViewScaleOptions.Linked)
                        DrawingViewHelper.SetDrawingViewScaleLinkedToSheet(determinantView);
                };
                pairs.Add(new Pair<SetterDelegate, object>(setter, drawingView));
            }
            // All setters run under the scale type undo tag, and the option is then journaled once
            // for the whole selection.
            Commands.ExecuteSetterDelegateListCommand.Execute(pairs, this.GetFirstPropertyProxy().ScaleTypePropertyData.UndoTag);
            PropertyGridJournaler.JournalPropertyValueChanged(this.GetFirstPropertyProxy().ScaleTypePropertyData, options);
        }

        private void SetCurrentScaleValue(ScaleValuePair scaleValue)
        {
            IList<Pair<SetterDelegate, object>> pairs = new List<Pair<SetterDelegate, object>>();
            foreach (IDrawingView drawingView in drawingViews)
            {
                SetterDelegate setter = (value) =>
                {
                    IDrawingView view = ((IDrawingView)value);
                    // An invalid pair leaves every view unchanged, although the command and the
                    // journal call below still run.
                    if (scaleValue.IsValid == false)
                        return;
                    IDrawingView determinantView = DrawingViewHelper.FindDeterminantView(view);
                    // A view with no determinant view is skipped.
                    if (determinantView != null)
                    {
                        DrawingViewHelper.SetDrawingViewScaleIndependentCommand(determinantView, scaleValue);
                    }
                };
                pairs.Add(new Pair<SetterDelegate, object>(setter, drawingView));
            }
            Commands.ExecuteSetterDelegateListCommand.Execute(pairs, this.GetFirstPropertyProxy().ScaleValuePropertyData.UndoTag);
            PropertyGridJournaler.JournalPropertyValueChanged(this.GetFirstPropertyProxy().ScaleValuePropertyData, scaleValue);
        }

        #endregion Value Change Notification

        #region Value Retrieval

        /// <summary>
        /// For example, three views whose determinant views are Linked, Linked and Independent give
        /// Linked after two views and null at the third. An empty selection gives null.
        /// </summary>
        protected override ViewScaleOptions? GetCurrentScaleType()
        {
            ViewScaleOptions? scaleType = null;
            if (this.DrawingViewDeleted() == true)
                return null;
            foreach (IDrawingView drawingView in drawingViews)
            {
                IDrawingView determinantView = DrawingViewHelper.FindDeterminantView(drawingView);
                if (scaleType.HasValue)
                    if (determinantView.Scaling.ScaleOption != scaleType.Value)
                    {
                        scaleType = null;
                        return scaleType;
                    }
                scaleType = determinantView.Scaling.ScaleOption;
            }
            return scaleType;
        }

        protected override ScaleValuePair? GetCurrentScaleValue()
        {
            ScaleValuePair? scaleValue = null;
            // Compares a ScaleValuePair built from each selected view itself, not from its
            // determinant view, and returns null at the first mismatch.
            foreach (IDrawingView drawingView in drawingViews)
            {
                ScaleValuePair currentValue = new ScaleValuePair(drawingView);
                if (scaleValue.HasValue)
                    if (currentValue != scaleValue.Value)
                    {
                        scaleValue = null;
                        return scaleValue;
                    }
                scaleValue = new ScaleValuePair(drawingView);
            }
            return scaleValue;
        }

        /// <summary>
        /// Pressing the render mode command sets every view to Shaded when the selection is mixed
        /// or undetermined. Otherwise it applies the shared mode to all views again.
        /// </summary>
        private void drawingViewRenderMode_Execute(object sender, EventArgs e)
        {
            DrawingViewRenderingModes? currentMode = GetCurrentRenderingMode();
            if (currentMode.HasValue == false)
            {
                this.SetCurrentRenderingMode(DrawingViewRenderingModes.Shaded);
                return;
            }
            this.SetCurrentRenderingMode(currentMode.Value);
        }

        protected override DrawingViewRenderingModes? GetCurrentRenderingMode()
        {
            DrawingViewRenderingModes? renderingMode = null;
            if (this.DrawingViewDeleted() == true)
                return null;
            foreach (IDrawingView drawingView in drawingViews)
            {
                // A view that uses its parent's mode counts as null. For example, parent-mode then
                // Shaded gives Shaded, because a null result is replaced by the next view. Shaded
                // then parent-mode gives null, because Shaded differs from null.
                DrawingViewRenderingModes? view = drawingView.UseParentRenderingMode 
                                                        ? null
                                                        : (DrawingViewRenderingModes?) drawingView.RenderingMode;
                if (renderingMode.HasValue == false)
                    renderingMode = view;
                else if (renderingMode != view)
                {
                    renderingMode = null;
                    return renderingMode;
                }
            }
            return renderingMode;
        }
        #endregion Value Retrieval

        #region Value Change Mini Toolbar

        /// <summary>
        /// Restores the named projection and the orientation mode on each view, all under the
        /// orientation undo tag.
        /// </summary>
        private void RestoreView(NamedProjectionView orientationMode)
        {
            IList<Pair<SetterDelegate, object>> pairs = new List<Pair<SetterDelegate, object>>();
            foreach (IDrawingView drawingView in this.drawingViews)
            {
                SetterDelegate setter = (value) =>
                {
                    IDrawingView view = (IDrawingView)value;

                    // The named view is restored whenever ViewEval is set, even on views that
                    // cannot be reoriented. Only the orientation mode step below is limited to
                    // reorientable views.
                    if (orientationMode.ViewEval != null)
                        DrawingViewHelper.TryRestoreNamedViewOnDrawingView(orientationMode.ViewEval, view);

                    if (((ISpinnable)view).IsReorientable)
                        DrawingViewHelper.SetDrawingViewOrientationMode(view, orientationMode);
                };
                pairs.Add(new Pair<SetterDelegate, object>(setter, drawingView));
            }
            Commands.ExecuteSetterDelegateListCommand.Execute(pairs, this.GetFirstPropertyProxy().OrientationModePropertyData.UndoTag);
            PropertyGridJournaler.JournalPropertyValueChanged(this.GetFirstPropertyProxy().OrientationModePropertyData, orientationMode);
        }

        /// <summary>
        /// Sets renderMode on every selected view without comparing it to the current mode, then
        /// journals it once.
        /// </summary>
        private void SetCurrentRenderingMode(DrawingViewRenderingModes renderMode)
        {
            IList<Pair<SetterDelegate, object>> pairs = new List<Pair<SetterDelegate, object>>();
            foreach (IDrawingView drawingView in this.drawingViews)
            {
                SetterDelegate setter = (value) =>
                {
                    DrawingViewHelper.SetDrawingViewRenderingMode(((IDrawingView)value), renderMode);
                };
                pairs.Add(new Pair<SetterDelegate, object>(setter, drawingView));
            }
            Commands.ExecuteSetterDelegateListCommand.Execute(pairs, this.GetFirstPropertyProxy().RenderingModePropertyData.UndoTag);
            PropertyGridJournaler.JournalPropertyValueChanged(this.GetFirstPropertyProxy().RenderingModePropertyData, renderMode);
        }

        #endregion Value Change Mini Toolbar
    }
}
