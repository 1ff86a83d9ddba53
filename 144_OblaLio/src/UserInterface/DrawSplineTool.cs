/*
 * Sketches freehand splines. While the left button is held, screen points are projected onto the
 * section plane and collected into one point track per input point. On release, each track is
 * fitted with a spline, and the results are committed as a single sketch modification. All mouse
 * handlers and Render share the points field. OnMouseDown clears it and seeds the tracks,
 * OnMouseMove extends them only if tracks exist, and OnMouseUp fits, commits and clears them.
 * Render draws a preview from the same tracks on every redraw. Dynamic-plane mode and any button
 * other than the left one go to the base sketch tool.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Point=OblaLio.Geometry.Point3D;
using Vector=OblaLio.Geometry.Vector;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    [DefaultToolName("DrawSpline")]
    class DrawSplineTool : DynamicGridSketchTool, IHasToolOptions
    {
        /// <summary>
        /// One inner list per track, in the order the tracks were seeded. Each track holds at least
        /// one point once it exists.
        /// </summary>
        List<List<Point>> points = new List<List<Point>>();

        public DrawSplineTool(IInteractionWindow window) : base(window) { }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set 
            {
                base.IsEnabled = value;
            }
        }

        bool TryConvertCursorRay(System.Drawing.Point screenPoint, ICursorRay cursorRay, out Point point)
        {
            // The ray is built from the screen coordinates in the active view, and it is then
            // intersected with the section plane. A false return means the ray misses the plane,
            // and the caller drops that screen point.
            CursorRay inputRay = new CursorRay(Window.ActiveView, screenPoint.X, screenPoint.Y, true);
            return Window.SectionPlane.TryGetPointInPlane(inputRay.Ray, out point);
        }
 
        /// <summary>
        /// On the first call, each new point starts its own track. On later calls the sample is
        /// used only if it has exactly as many points as there are tracks; any other count is
        /// ignored. Matching is greedy: each track, in order, takes the remaining new point nearest
        /// its last point. For example, tracks ending at (0,0) and (10,0) with new points (9,0) and
        /// (1,0): the first track takes (1,0) at distance 1, and the second takes the leftover
        /// (9,0).
        /// </summary>
        void AddPoints(ICollection<Point> newPoints)
        {
            if (points.Count == 0)
            {
                foreach (var pt in newPoints)
                    points.Add(new List<Point>(Walk.Over(pt)));
            }
            else if (newPoints.Count == points.Count)
            {
                List<Point> tmpPoints = new List<Point>(newPoints);
                foreach (List<Point> ptSet in points)
                {
                    int n = -1;
                    double? dist = null;
                    for (int i = 0; i < tmpPoints.Count; ++i)
                    {
                        double distI = (tmpPoints[i] - ptSet[ptSet.Count - 1]).Magnitude;
                        // A candidate replaces the current best only when CompareLength reports it
                        // as shorter (-1), so an equal distance keeps the earlier index.
                        if(!dist.HasValue || Accuracy.CompareLength(distI, dist.Value) == -1)
                        {
                            n = i;
                            dist = distI;
                        }
                    }
                    if (n != -1)
                    {
                        // A point equal to the track's last point is not appended, but it is still
                        // removed, so no other track can claim it.
                        if (ptSet[ptSet.Count - 1] != tmpPoints[n])
                            ptSet.Add(tmpPoints[n]);
                        tmpPoints.RemoveAt(n);
                    }
                }
            }
        }

        public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (DynamicPlaneMode || eventArgs.Button != MouseButtons.Left)
                base.OnMouseDown(eventArgs, cursorRay);
            else
            {
                // Each press starts a new stroke, so tracks left from an earlier stroke are
                // dropped.
                points.Clear();
                if (eventArgs.Points.Length > 0)
                {
                    List<Point> ptCoords = new List<Point>();
                    foreach (var point2D in eventArgs.Points)
                    {
                        Point ptCoord;
                        if (TryConvertCursorRay(point2D, cursorRay, out ptCoord))
                            ptCoords.Add(ptCoord);
                    }

                    // If no screen point hits the plane, an empty collection is passed. The tracks
                    // then stay empty, and OnMouseMove ignores the rest of the drag.
                    AddPoints(ptCoords);
                }
                else
                {
                    Point ptCoord;
                    if (Window.SectionPlane.TryGetPointInPlane(cursorRay.Ray, out ptCoord))
                        AddPoints(new [] { ptCoord });
                }

                eventArgs.Cancel = true;
            }
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (DynamicPlaneMode || eventArgs.Button != MouseButtons.Left)
                base.OnMouseMove(eventArgs, cursorRay);
            else
            {
                // A move with no tracks means the press did not seed any, so nothing is recorded.
                if (points.Count == 0)
                    return;
                if (eventArgs.Points.Length > 0)
                {
                    List<Point> ptCoords = new List<Point>();
                    foreach (var point2D in eventArgs.Points)
                    {
                        Point ptCoord;
                        if (TryConvertCursorRay(point2D, cursorRay, out ptCoord))
                            ptCoords.Add(ptCoord);
                    }

                    AddPoints(ptCoords);
                }
                else
                {
                    Point ptCoord;
                    if (Window.SectionPlane.TryGetPointInPlane(cursorRay.Ray, out ptCoord))
                        AddPoints(new[] { ptCoord });
                }
                eventArgs.Cancel = true;
                // A redraw is requested so that Render shows the extended tracks straight away.
                Window.UpdateScenes();
            }
        }

        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (DynamicPlaneMode || eventArgs.Button != MouseButtons.Left)
                base.OnMouseUp(eventArgs, cursorRay);
            else
            {
                // Fitting uses ten times the pixel size measured at the origin; for a pixel size
                // of 0.001, the tolerance is 0.01. The points are transformed into the current
                // context before fitting.
                var curves = GetCurves(10 * GetTolerance(CurrentContext.ActiveGraphics.GetPixelSize(Point.Origin)),
                    CurrentContext.TransformToContext);
                if (curves.Count > 0)
                {
                    ModifiedCurveTable table = new ModifiedCurveTable();
                    table.AddRange(null, curves);
                    // A new sketch is created first when there is no active datum, or when none of
                    // its sketch children is a drafting sketch that adds layout curves.
                    if (Window.ActiveDatum == null || !Window.ActiveDatum.GetChildren<ISketch>().Any((ISketch layoutContainer) =>
                    {
                        return layoutContainer.IsDraftingSketch && layoutContainer.AddLayoutCurves;
                    }))
                        Session.Current.ExecuteCommand(new Commands.SetNewSketchCommand(Window));
                    Commands.SketchCurveModificationCommand.DoModification(this.Window.RootContext, CurrentContext,
                        Properties.Resources.SketchSplineCommandName, Commands.SketchCommandType.ModifySketchArcs, table);
                    eventArgs.Cancel = true;
                }
                // Tracks are cleared and the base handler runs whether or not any curve was
                // committed.
                points.Clear();
                base.OnMouseUp(eventArgs, cursorRay);
            }
        }

        /// <summary>
        /// Fits one spline per track, passing zero vectors for both vector arguments and discarding
        /// the out value. A track whose fit returns null adds nothing, so the list can be shorter
        /// than the number of tracks.
        /// </summary>
        ICollection<ITrimmedCurve> GetCurves(double tolerance, Matrix transformToContext)
        {
            List<ITrimmedCurve> trimmedCurveList = new List<ITrimmedCurve>();
            foreach (var ptSet in points)
            {
                double d;
                ITrimmedCurve trimmedCurve = Modeler.DefaultModeler.Modeler.CreateSplineByFittingPts(
                    new List<Point>(ptSet.Select((Point p) => transformToContext * p)),
                    Vector.Zero, Vector.Zero, tolerance, false, out d);
                if (trimmedCurve != null)
                    trimmedCurveList.Add(trimmedCurve);
            }

            return trimmedCurveList;
        }

        static double GetTolerance(double pixelSize)
        {
            // The tolerance equals the pixel size, unchanged.
            return pixelSize;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // The preview is fitted in world coordinates (identity matrix) at one pixel of
            // tolerance, which is ten times finer than the commit tolerance. It is drawn as a
            // low-accuracy rubber-band polyline, and the result is always true.
            var curves = GetCurves(GetTolerance(pixelSize), Matrix.Identity);
            foreach (var curve in curves)
                render.DrawLine(curve.GetPolyline(PolylineAccuracy.Low), OblaLio.LineAppearance.RubberbandLine);
            base.Render(render, pixelSize, highLight);
            return true;
        }

        public override SectionMode SupportedModes
        {
            get { return SectionMode.Sketch; }
        }

        /// <summary>Gets the create layout state.</summary>
        /// <value>The create layout state.</value>
        public override bool? CreateLayout
        {
            get
            {
                // The state of the CreateLayout UI command is refreshed through all its updaters
                // before Checked is read. The base value is used only when the command cannot be
                // obtained.
                var create2dLayoutCommand = UICommands.UICommandHelper.GetValidatedUICommand("CreateLayout");
                if (create2dLayoutCommand != null)
                {
                    create2dLayoutCommand.OnUpdate(null, UICommands.UICommandOnUpdateEventArgs.CreateFromAllUpdaters());
                    return create2dLayoutCommand.Checked;
                }
                return base.CreateLayout;
            }
        }

        #region IHasToolOptions members
        // The options are dynamic panel groups (InitializeToolOptions); there is no Windows Forms panel.
        public UserControl OptionsPanel
        {
            get { return null; }
        }

        public virtual string OptionsPanelName
        {
            get { return Properties.Resources.SnapOptionsGroup; }
        }

        /// <summary>
        /// Raised only through OnPanelChanged, and only when at least one handler is attached.
        /// </summary>
        public event EventHandler PanelChanged;
        protected virtual void OnPanelChanged(EventArgs e)
        {
            if (PanelChanged != null) PanelChanged(this, e);
        }

        BaseSketchToolOptionsPanel optionsPanel;
        /// <summary>
        /// The options panel object exists only while options are enabled; disabling drops the
        /// reference.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.optionsPanel = new SplineToolOptionsPanel(optionsPanel, this);
            }
            else
            {
                this.optionsPanel = null;
            }
        }
        #endregion
    }
}
