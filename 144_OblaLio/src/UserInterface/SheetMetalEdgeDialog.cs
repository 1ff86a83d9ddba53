/*
 * Shows the sheet metal edge pull buttons at the screen midpoint of the first selected edge. The
 * dialog is shown only when the focused handle is a SheetMetalPullEdgeHandle of type
 * NormalToEndFace. Visibility is checked again on each FocusedHandleChanged event, which
 * SetToolHandlers subscribes to and unsubscribes from. The curved joggle button is shown only when
 * the edge's first sheet face is not planar.
 */
using System;
using System.Drawing;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    internal class SheetMetalEdgeDialog : PullButtonDialog
    {
        #region Protected Methods

        protected override void SetToolHandlers(PullTool pullTool, bool add)
        {
            base.SetToolHandlers(pullTool, add);

            // The base handlers are still set when the tool is null, and only this class's own
            // subscription is skipped.
            if (pullTool == null)
                return;

            if (add)
                pullTool.FocusedHandleChanged += FocusedHandleChanged;
            else
                pullTool.FocusedHandleChanged -= FocusedHandleChanged;
        }
        #endregion

        private void FocusedHandleChanged(object sender, EventArgs e)
        {
            this.Visible = IsVisible;
        }

        #region Properties

        protected override bool IsVisible
        {
            get
            {
                if (!base.IsVisible)
                    return false;

                var sheetMetalPullEdgeHandle = this.PullTool.FocusedHandle as SheetMetalPullEdgeHandle;
                if (sheetMetalPullEdgeHandle == null)
                    return false;

                // Only the handle that carries the sheet on (normal to the end face) shows the
                // dialog. Buttons[2] (curved joggle) is also
                // turned on or off here as a side effect.
                if (sheetMetalPullEdgeHandle.Type == SheetMetalPullEdgeHandle.HandleType.NormalToEndFace)
                {
                    this.Buttons[2].Visible = ShowCurvedJoggleButton(this.PullTool);
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Repeats the handle checks of IsVisible, so it returns false for any focused handle other
        /// than a NormalToEndFace sheet metal edge handle.
        /// </summary>
        public static bool ShowCurvedJoggleButton(PullTool pullTool)
        {
            var sheetMetalPullEdgeHandle = pullTool.FocusedHandle as SheetMetalPullEdgeHandle;
            if (sheetMetalPullEdgeHandle == null)
            {
                return false;
            }

            if (sheetMetalPullEdgeHandle.Type != SheetMetalPullEdgeHandle.HandleType.NormalToEndFace)
            {
                return false;
            }

            return HasNonPlanarSheetFace(sheetMetalPullEdgeHandle.Edge);
        }
        #endregion

        private static bool HasNonPlanarSheetFace(INominalEdge nomEdge)
        {
            if (nomEdge.IsDeleted)
                return false;

            // Only the first sheet face found decides the result, and a deleted edge or an edge
            // with no sheet face gives false.
            foreach (var face in nomEdge.Faces)
            {
                if (face.IsSheetFace())
                {
                    return (face.ModelerFace.SurfaceType != Geometry.SurfaceType.Plane);
                }
            }

            return false;
        }

        protected override void CalcLocation()
        {
            bool success = true;

            if (View == null || PullTool == null || InteractionWindow.ActiveWindow == null)
                success = false;

            IInteractionContext context = null;
            // A CurrentContext getter that throws is treated like a missing context, and the
            // dialog is hidden.
            if (success)
                try
                {
                    context = this.PullTool.CurrentContext;
                    if (context == null)
                        success = false;
                }
                catch (Exception)
                {
                    success = false;
                }

            Geometry.ITrimmedCurve axis = null;
            if (success)
            {
                axis = GetCurveFromEdgeSelection(context);
                success = axis != null;
            }
            if (!success)
            {
                this.Visible = false;
                return;
            }

            // The location is still updated after IsVisible, even when IsVisible has just hidden
            // the dialog.
            this.Visible = IsVisible; 
            
            // Uses the midpoint of the edge's modeler curve, taken to window coordinates and
            // projected. Only X and Y are used, truncated to int.
            Point3D curveMidPoint = View.GetScreenPoint((context.TransformToWindow * axis.MidPoint));

            SetButtonLocation(new System.Drawing.Point((int)curveMidPoint.X, (int)curveMidPoint.Y));
        }

        private Geometry.ITrimmedCurve GetCurveFromEdgeSelection(IInteractionContext context)
        {
            // Only the first selected edge is used, and a selection with no edges hides the dialog
            // through CalcLocation.
            var edgesInSelection = context.Selection.OfType<INominalEdge>();
            if (!edgesInSelection.Any())
            {
                return null;
            }

            return edgesInSelection.First().ModelerEdge;            
        }

        /// <summary>
        /// The sheet metal edge options the pull tool serves, in its order: extend the wall, a
        /// straight joggle, a curved joggle (Buttons[2], shown for non-planar sheets only).
        /// </summary>
        public SheetMetalEdgeDialog(GraphicsScene view, PullTool pullTool)
            : base(view, pullTool)
        {
            AddButton(OblaLio.UICommands.UICommandManager.Instance.GetUICommand("SmtPullExtendWall"));
            AddButton(OblaLio.UICommands.UICommandManager.Instance.GetUICommand("SmtPullStraightJoggle"));
            AddButton(OblaLio.UICommands.UICommandManager.Instance.GetUICommand("SmtPullCurvedJoggle"));
        }
    }
}
