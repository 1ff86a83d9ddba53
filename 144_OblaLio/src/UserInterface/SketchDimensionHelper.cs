/*
 * Connects the sketch dimension UI commands to handlers: each Execute handler acts on a dimension,
 * and most Update handlers set the command's Enabled flag from the same lookup their Execute uses.
 * Targets are found in three ways: the parent of the active tool's selected handle, the dimension
 * behind the focused text field, or the first dimension in the window's UI tree that passes given
 * filters. Base-point and reference-angle commands build a gizmo, attach it beside the dimension,
 * select it and start a click at the cursor line. InitializeUICommands passes one enabled flag to
 * every command's registration, and a static flag makes repeated calls with an unchanged value do
 * nothing.
 */
using System;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    static class SketchDimensionHelper
    {
        /// <summary>
        /// Returns null when there is no window, no active tool, or the selected handle is not a
        /// live UIObject, or when that object's parent is not a SketchVertexDimension; the loop
        /// body returns on its first pass.
        /// </summary>
        public static SketchVertexDimension GetSelectedDimension(IInteractionWindow window)
        {
            while (true)
            {
                if (window == null)
                    return null;
                if (window.ActiveTool == null)
                    return null;
                var uiObject = window.ActiveTool.SelectedHandle as UIObject;
                if (uiObject == null || uiObject.IsDisposed)
                    return null;
                return uiObject.Parent as SketchVertexDimension;
            }
        }

        public static void UIDimensionAngular_Execute(object sender, EventArgs e)
        {
            var dimension = GetSelectedDimension(InteractionWindow.ActiveWindow);
            if (dimension == null) return;
            // The same Try method serves the Update handler, which passes true and uses the result
            // as Enabled, and this handler, which passes false and ignores the result.
            dimension.TryMakeDimensionAngular(false);
        }

        public static void UIDimensionAngular_Update(object sender, EventArgs e)
        {
            var cmd = (UICommand)sender;
            var dimension = GetSelectedDimension(InteractionWindow.ActiveWindow);
            // With no selected dimension the command is disabled.
            cmd.Enabled = dimension != null && dimension.TryMakeDimensionAngular(true);
        }

        public static void UIDimensionDistance_Execute(object sender, EventArgs e)
        {
            var dimension = GetSelectedDimension(InteractionWindow.ActiveWindow);
            if (dimension == null) return;
            dimension.TryMakeDimensionDistance(false);
        }

        public static void UIDimensionDistance_Update(object sender, EventArgs e)
        {
            var cmd = (UICommand)sender;
            var dimension = GetSelectedDimension(InteractionWindow.ActiveWindow);
            cmd.Enabled = dimension != null && dimension.TryMakeDimensionDistance(true);
        }

        public static void UIDimensionDirectedDistance_Execute(object sender, EventArgs e)
        {
            var dimension = GetSelectedDimension(InteractionWindow.ActiveWindow);
            if (dimension == null) return;
            dimension.TryMakeDimensionDirectedDistance(false);
        }

        public static void UIDimensionDirectedDistance_Update(object sender, EventArgs e)
        {
            var cmd = (UICommand)sender;
            var dimension = GetSelectedDimension(InteractionWindow.ActiveWindow);
            cmd.Enabled = dimension != null && dimension.TryMakeDimensionDirectedDistance(true);
        }

        /// <summary>
        /// SetupCartesianDimensions is tried first; only when it returns false does the active
        /// window's handler set up dimensions, with true as the first argument selecting the
        /// Cartesian scheme.
        /// </summary>
        public static void UIDimensionCartesian_Execute(object sender, EventArgs e)
        {
            while (true)
            {
                if (!SketchVertexDimension.SetupCartesianDimensions())
                {
                    var window = InteractionWindow.ActiveWindow;
                    // Both casts are checked separately, so a handler that is neither a
                    // Selection2DHandler nor a SketchHandler gets no call.
                    var handler = window.InteractionHandler as Selection2DHandler;
                    if (handler != null)
                        handler.SetupDimensions(true);
                    var sketchHandler = window.InteractionHandler as SketchHandler;
                    if (sketchHandler != null)
                        sketchHandler.SetupDimensions(true, true);
                }
                return;
            }
        }

        /// <summary>
        /// Mirrors the Cartesian handler, but passes false as the first SetupDimensions argument
        /// for the polar scheme.
        /// </summary>
        public static void UIDimensionPolar_Execute(object sender, EventArgs e)
        {
            while (true)
            {
                if (!SketchVertexDimension.SetupPolarDimensions())
                {
                    var window = InteractionWindow.ActiveWindow;
                    var handler = window.InteractionHandler as Selection2DHandler;
                    if (handler != null)
                        handler.SetupDimensions(false);
                    var sketchHandler = window.InteractionHandler as SketchHandler;
                    if (sketchHandler != null)
                        sketchHandler.SetupDimensions(false, true);
                }
                return;
            }
        }

        /// <summary>
        /// Follows window, root UI object and focused text field in turn, returning null at the
        /// first missing link, so only a dimension whose text field has focus is found.
        /// </summary>
        static UIDimension GetFocusedDimension()
        {
            var window = InteractionWindow.ActiveWindow;
            if (window == null) return null;
            var root = window.RootUIObject;
            if (root == null) return null;
            var textField = root.FocusedObject as UIDimensionTextField;
            if (textField == null) return null;
            return textField.Dimension;
        }

        /// <summary>
        /// Returns the first UIDimension in the order Walk.Filter yields it; each flag adds an
        /// independent filter. For example, (true, false) skips dimensions that do not allow
        /// reanchoring, and (false, false) returns the first dimension of any kind.
        /// </summary>
        static UIDimension GetFirstDimension(bool allowReanchoring, bool canChangeReferenceAngle)
        {
            while (true)
            {
                var window = InteractionWindow.ActiveWindow;
                if (window == null) return null;
                foreach (var dim in Walk.Filter<UIDimension>(window.RootUIObject.UIObjects))
                {
                    if (allowReanchoring && dim.AllowReanchoring == false) continue;
                    if (canChangeReferenceAngle && !dim.AllowChangingReferenceDirection) continue;
                    return dim;
                }
                return null;
            }
        }

        /// <summary>
        /// A null gizmo leaves everything unchanged; otherwise the gizmo joins the dimension's
        /// parent, becomes the active tool's selected handle and starts a click at the current
        /// cursor line, in that order.
        /// </summary>
        static void InitializeGizmo(UIDimension dimension, UIDimensionChangingGizmo gizmo)
        {
            while (true)
            {
                if (gizmo == null) return;
                dimension.Parent.Add(gizmo);
                InteractionWindow.ActiveWindow.ActiveTool.SelectedHandle = gizmo;
                gizmo.StartClick(gizmo.CurrentContext.ActiveGraphics.CursorLine);
                return;
            }
        }

        /// <summary>
        /// Acts on the dimension whose text field has focus, whereas MoveBasePoint acts on the
        /// first reanchorable dimension in the UI tree.
        /// </summary>
        public static void UIDimensionSeparateBasePoint_Execute(object sender, EventArgs e)
        {
            var dimension = GetFocusedDimension();
            if (dimension == null) return;
            InitializeGizmo(dimension, StartReanchor(dimension));
        }

        /// <summary>
        /// Offset dimensions get a MoveBasePointGizmo started with true; every other dimension gets
        /// a SelectReferenceCurveGizmo, which receives the Parent of the dimension's CurvePoint
        /// when it is a SketchVertexDimension and null otherwise.
        /// </summary>
        public static UIDimensionChangingGizmo StartReanchor(UIDimension dimension)
        {
            IEvaluation sketchEval = null;
            var sketchDim = dimension as SketchVertexDimension;
            if (sketchDim != null)
                sketchEval = sketchDim.CurvePoint.Parent;
            if (dimension is SketchCurveOffsetDimension)
                return MoveBasePointGizmo.StartReanchor(dimension, true);
            else
                return new SelectReferenceCurveGizmo(dimension, sketchEval);
        }

        public static void UIDimensionMoveBasePoint_Execute(object sender, EventArgs e)
        {
            var dimension = GetFirstDimension(true, false);
            if (dimension == null) return;
            // Passes false here, unlike the true that StartReanchor passes for offset dimensions.
            InitializeGizmo(dimension, MoveBasePointGizmo.StartReanchor(dimension, false));
        }

        public static void UIDimensionSeparateBasePoint_Update(object sender, EventArgs e)
        {
            var cmd = (UICommand)sender;
            var dimension = GetFocusedDimension();
            // Uses the same focused-dimension lookup as Execute, so the command is enabled exactly
            // when Execute would find a dimension that allows reanchoring.
            cmd.Enabled = dimension != null && dimension.AllowReanchoring;
        }

        /// <summary>
        /// Targets the first dimension that allows changing its reference direction, whether or not
        /// it allows reanchoring.
        /// </summary>
        public static void UIDimensionChangeReferenceAngle_Execute(object sender, EventArgs e)
        {
            var dimension = GetFirstDimension(false, true);
            if (dimension == null) return;
            InitializeGizmo(dimension, ChangeReferenceAngleGizmo.StartReanchor(dimension, false));
        }

        public static void UIDimensionMoveBasePoint_Update(object sender, EventArgs e)
        {
            var cmd = (UICommand)sender;
            // Enabled exactly when the matching Execute handler's lookup would find a dimension.
            cmd.Enabled = GetFirstDimension(true, false) != null;
        }

        public static void UIDimensionChangeReferenceAngle_Update(object sender, EventArgs e)
        {
            var cmd = (UICommand)sender;
            cmd.Enabled = GetFirstDimension(false, true) != null;
        }

        /// <summary>
        /// Shared by the Cartesian and Polar commands. With no window the command is disabled;
        /// under a SketchHandler the handler's CanSetupDimensions decides; otherwise the window's
        /// single selection must be an ICurvePoint.
        /// </summary>
        public static void UIDimensionSchemeUpdate(object sender, EventArgs e)
        {
            while (true)
            {
                var cmd = (UICommand)sender;
                var window = InteractionWindow.ActiveWindow;
                if (window == null)
                {
                    cmd.Enabled = false;
                    return;
                }
                var handler = window.InteractionHandler as SketchHandler;
                if (handler != null)
                {
                    cmd.Enabled = handler.CanSetupDimensions;
                    return;
                }
                cmd.Enabled = window.RootContext.SingleSelection is ICurvePoint;
                return;
            }
        }

        public static void InitializeToolGuideButtons(IToolGuideDialog dialog, SectionMode sectionMode)
        {
            while (true)
            {
                // In Sketch section mode no buttons are added; in any other mode the three
                // base-point and reference-angle commands form one right-aligned group.
                if (sectionMode == SectionMode.Sketch) return;
                dialog.AddButtonGroup(
                    new UICommand[]
                    {
                        UICommandHelper.GetValidatedUICommand("UIDimensionSeparateBasePoint"),
                        UICommandHelper.GetValidatedUICommand("UIDimensionMoveBasePoint"),
                        UICommandHelper.GetValidatedUICommand("UIDimensionChangeReferenceAngle")
                    },
                    ButtonGroupAlignment.Right);
                return;
            }
        }

        /// <summary>
        /// Holds the last state applied to the commands. It starts false, so a first call to
        /// InitializeUICommands(false) registers nothing.
        /// </summary>
        static bool enableUICommands;
        public static void InitializeUICommands(bool enabled)
        {
            while (true)
            {
                if (enableUICommands != enabled)
                {
                    enableUICommands = enabled;
                    UICommandHelper.SetCommandHandlers("UIDimensionAngular", UIDimensionAngular_Execute, UIDimensionAngular_Update, enabled);
                    UICommandHelper.SetCommandHandlers("UIDimensionDistance", UIDimensionDistance_Execute, UIDimensionDistance_Update, enabled);
                    UICommandHelper.SetCommandHandlers("UIDimensionDirectedDistance", UIDimensionDirectedDistance_Execute, UIDimensionDirectedDistance_Update, enabled);
                    // The Cartesian and Polar commands share UIDimensionSchemeUpdate as their
                    // Update handler.
                    UICommandHelper.SetCommandHandlers("UIDimensionCartesian", UIDimensionCartesian_Execute, UIDimensionSchemeUpdate, enabled);
                    UICommandHelper.SetCommandHandlers("UIDimensionPolar", UIDimensionPolar_Execute, UIDimensionSchemeUpdate, enabled);
                    UICommandHelper.SetCommandHandlers("UIDimensionSeparateBasePoint", UIDimensionSeparateBasePoint_Execute, UIDimensionSeparateBasePoint_Update, enabled);
                    UICommandHelper.SetCommandHandlers("UIDimensionMoveBasePoint", UIDimensionMoveBasePoint_Execute, UIDimensionMoveBasePoint_Update, enabled);
                    UICommandHelper.SetCommandHandlers("UIDimensionChangeReferenceAngle", UIDimensionChangeReferenceAngle_Execute, UIDimensionChangeReferenceAngle_Update, enabled);
                }
                return;
            }
        }

        /// <summary>
        /// Defaults to the sketching plane's X direction, or the global X direction when there is
        /// no plane. When the first associated parameter point lies on a line, the line's tangent
        /// is used instead, unless that tangent leaves the plane.
        /// </summary>
        public static Direction DefaultReferenceAngle(SketchHandler handler)
        {
            while (true)
            {
                var plane = handler.CurrentContext.SketchingPlane;
                var dirX = plane != null ? plane.DirX : Direction.DirX;
                var param = handler.GetAssociatedParamPoint(0);
                if (param != null && param.TrimmedCurveOwner.IsGeometry<ILine>())
                {
                    // A tangent that is not perpendicular to the plane's Z direction does not lie
                    // in the sketching plane, so the plane's X direction is used.
                    if (plane != null && !param.Tangent.IsPerpendicularTo(plane.DirZ)) return dirX;
                    // At the line's start point the tangent is kept; at any other point it is
                    // reversed, so the direction flips with the end of the line the point sits on.
                    return param.Point == param.TrimmedCurveOwner.StartPoint ? param.Tangent : -param.Tangent;
                }
                return dirX;
            }
        }
    }
}
