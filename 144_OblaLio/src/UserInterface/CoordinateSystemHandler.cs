/*
 * Lets the user place a new coordinate system with a single vertex: the base handler is given a
 * count of 1, and Create runs the origin command on the current part of a design context using the
 * frame from GetFrame, then cancels the active tool. GetFrame puts the origin at the last vertex
 * and takes the X and Y axes from the preselected object's selection box, else from the sketching
 * plane, else from the world X and Y directions. Render previews that frame at a scene-adjusted
 * size and always draws the snap manager. No sketch curves are produced or returned.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;


namespace OblaLio.UserInterface
{
    /// <summary>
    /// Handle a tool for creating a new coordinate system
    /// </summary>
    internal sealed class CoordinateSystemHandler : SketchHandler
    {
        /// <summary>
        /// Construct a new handler for the given window
        /// </summary>
        /// <param name="interactionWindow">The window to handle interactions with</param>
        public CoordinateSystemHandler(IInteractionWindow interactionWindow) : base(interactionWindow, 1)
        {
            Cleanup();
        }

        /// <inheritdoc/>
        public override SketchExtrudeMode ExtrudeMode
        {
            get { return SketchExtrudeMode.None; }
        }

        /// <inheritdoc/>
        protected override IList<ITrimmedCurve> GetCurves()
        {
            return OblaLio.Collections.EmptyList<ITrimmedCurve>.Default;
        }

        /// <inheritdoc/>
        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            // Nothing is created when the current context is not a design context, because the
            // origin command needs that context's current part; null is returned instead of an
            // empty collection.
            if (!(CurrentContext is IDesignContext context))
                return null;
            OblaLio.Commands.CreateOriginCommand.Execute(Window, context.CurrentPart, GetFrame());
            // The tool ends after one placement, so each further origin needs the tool started
            // again.
            ToolManager.Instance.CancelTool(Window.ActiveTool, Window);
            return OblaLio.Collections.EmptyCollection<ISketchCurve>.Default;
        }

        /// <summary>
        /// Returns null until a vertex exists; the while loop runs at most once. Axis directions
        /// are chosen in priority order: preselection box, sketching plane, then world X and Y.
        /// </summary>
        private IFrame GetFrame()
        {
            while (true)
            {
                if (Vertices.Count >= 1)
                {
                    Point3D userSelectedOriginWorldSpace = EndVertex;
                    IEvaluation preselection = CurrentContext.Preselection;
                    if (preselection != null)
                    {
                        OrientedBox selectionBox = OrientedBox.GetSelectionBox(CurrentContext,
                            preselection);
                        // An empty selection box falls through to the sketching plane, and then to
                        // the world axes.
                        if (!selectionBox.IsEmpty)
                            return new Frame(userSelectedOriginWorldSpace, selectionBox.Frame.DirX,
                                selectionBox.Frame.DirY);
                    }
                    IPlane sketchingPlane = CurrentContext.SketchingPlane;
                    if (sketchingPlane != null)
                        return new Frame(userSelectedOriginWorldSpace, sketchingPlane.DirX,
                            sketchingPlane.DirY);
                    return new Frame(userSelectedOriginWorldSpace, Direction.DirX, Direction.DirY);
                }
                break;
            }
            return null;
        }

        /// <inheritdoc/>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            while (true)
            {
                IFrame frame = GetFrame();
                if (frame != null)
                {
                    // The direct cast throws if the render's original scene is not a
                    // GraphicsScene.
                    GraphicsScene graphicsScene = (GraphicsScene)render.OriginalScene;
                    double pixelSizeAdjust =
                        CoordinateSystemAndAxisDrawMethods.GetPixelSizeAdjust(graphicsScene, false);
                    // Both the scaled pixel size and the adjustment factor itself are passed on to
                    // DrawRoot.
                    pixelSize *= pixelSizeAdjust;
                    // Drawing at the world origin through the transform to the frame places the
                    // preview at the frame's origin, aligned with its axes.
                    CoordinateSystemDrawMethods.DrawRoot(Point3D.Origin, Matrix.CreateTransformToFrame(frame),
                        graphicsScene, SelectionStyle.None, false, pixelSize, pixelSizeAdjust, true, false, false);
                }
                render.DrawSnapManager();
                return true;
            }
        }

        /// <inheritdoc/>
        public override void GetDragThresholdParameters(ref int pixels, ref int milliseconds)
        {
            // A threshold of a million pixels means a press is in practice never treated as a
            // drag; the milliseconds value is left as given.
            pixels = 1000000;
        }
    }
}
