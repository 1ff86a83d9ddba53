/*
 * Lets the user pick points on a solid body or a mesh, previews a cubic spline through them
 * projected onto that target, and turns the result into a face-curve command. While picking, each
 * mouse move writes the hovered point into the vertex slot at CurrentState, and each click keeps
 * that slot and advances CurrentState, so the list ends with a vertex that follows the cursor.
 * Every change runs Preview, which rebuilds the ProjectedCurves that Render draws. When a click
 * repeats an earlier point, picking stops and editing mode starts, where vertices can be dragged,
 * inserted or deleted; ApplyOrEditFaceCurve then executes the command and MandatoryCleanup resets
 * the handler. GetState, RestoreState and RecordUndoState tie each step into the UI undo history.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Modeler;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Besides mouse and keyboard input, the handler filters selectable items through IsValid,
    /// draws its own preview through ICustomRender, and exposes snapshots of its state for UI undo.
    /// </summary>
    internal class SketchOnSolidHandler : AbstractClickInteractionHandler, IUndoableState<SketchOnSolidHandlerState>, IToolGuide, ICustomRender, ISelectionPostFilter, IMouseHandler, IKeyboardHandler
    {
        public SketchOnSolidHandler(IInteractionWindow window) : base(window)
        {
            this.vertices = new List<KeyValuePair<Point3D, IEvaluation>>();
        }

        /// <summary>
        /// Undo baseline: RecordUndoState records a step from this snapshot to the current state
        /// and then replaces it; entering editing mode and cleanup also reset it.
        /// </summary>
        private SketchOnSolidHandlerState oldState = SketchOnSolidHandlerState.Empty;
        private bool isPeriodic;
        private bool isEditing;
        /// <summary>
        /// Index into Vertices of the vertex under the cursor in editing mode; -1 means none, and
        /// DragPoint, RemovePoint, Render and the menu query all test for -1.
        /// </summary>
        private int editingVertex;
        /// <summary>
        /// Null until a preview has produced curves; the property hides the null behind an empty
        /// collection.
        /// </summary>
        private ICollection<ITrimmedCurve> projectedCurves;        
        /// <summary>
        /// True in editing mode when the cursor is near a projected curve but not near any vertex;
        /// AddPoint and Render depend on it.
        /// </summary>
        private bool isHighlighted;        
        /// <summary>
        /// Set on the first pick when the picked item belongs to a nominal body; Preview, the apply
        /// step and IsValid take the body path when this is set and the mesh path otherwise.
        /// </summary>
        private INominalBody targetNomBody;
        private IMesh targetMesh;        
        FaceCurvePropertiesProxy properties = new FaceCurvePropertiesProxy();

        /// <summary>
        /// Index of the next vertex to place; while picking it equals the number of clicked
        /// vertices, so the cursor vertex sits at this index.
        /// </summary>
        private int currentState;
        /// <summary>
        /// Hovered point and evaluation from the last mouse move; the point is null when nothing
        /// was hit or when the hover was rejected as disjoint from the last vertex.
        /// </summary>
        private KeyValuePair<Point3D?, IEvaluation> currentVertex;
        /// <summary>
        /// Ordered spline vertices. Entries with a null evaluation are placeholders that
        /// ValidVertices leaves out of the spline.
        /// </summary>
        private IList<KeyValuePair<Point3D, IEvaluation>> vertices;
        /// <summary>
        /// Unprojected spline through the valid vertices; AddPoint orders inserted vertices by its
        /// parameters and the commands receive it as input.
        /// </summary>
        private ITrimmedCurve curveToProject;

        #region Public methods

        /// <summary>
        /// The vertex list is copied so the snapshot stays fixed when the live list is edited
        /// later. Projected curves, the current vertex and the highlight are not stored; Preview
        /// derives the curves from the vertices again.
        /// </summary>
        public SketchOnSolidHandlerState GetState()
        {
            return new SketchOnSolidHandlerState
            {
                Vertices = new List<KeyValuePair<Point3D, IEvaluation>>(this.Vertices),                
                CurrentState = this.CurrentState,
                TargetNomBody = this.TargetNomBody,
                IsEditing = this.IsEditing,
                EditingVertex = this.EditingVertex,
                MouseOperation = this.MouseOperation,
                IsPeriodic = this.IsPeriodic,
            };
        }

        /// <summary>
        /// The list is copied back in so later edits don't alter the snapshot held in the undo
        /// history. The mouse operation is written through the base field.
        /// </summary>
        public void RestoreState(SketchOnSolidHandlerState state)
        {
            this.CurrentState = state.CurrentState;
            this.Vertices = new List<KeyValuePair<Point3D, IEvaluation>>(state.Vertices);
            this.TargetNomBody = state.TargetNomBody;
            this.IsEditing = state.IsEditing;
            this.EditingVertex = state.EditingVertex;
            this.mouseOperation = state.MouseOperation;
            this.IsPeriodic = state.IsPeriodic;
        }

        public FaceCurvePropertiesProxy Properties
        {
            get
            {
                return this.properties; 
            }

        }
        #endregion

        #region Private methods
        private bool IsPeriodic
        {
            get
            {
                return this.isPeriodic;
            }
            set
            {
                this.isPeriodic = value;
            }
        }

        public bool IsEditing
        {
            get
            {
                return this.isEditing;
            }
            set
            {
                this.isEditing = value;
            }
        }

        private int EditingVertex
        {
            get
            {
                return this.editingVertex;
            }
            set
            {
                this.editingVertex = value;
            }
        }

        private ICollection<ITrimmedCurve> ProjectedCurves
        {
            get
            {
                // Falls back to an empty collection so callers can read Count and enumerate
                // without null checks; Preview assigns a new collection instead of adding to the
                // fallback.
                return this.projectedCurves ?? Collections.EmptyCollection<ITrimmedCurve>.Default;
            }

            set
            {
                this.projectedCurves = value;
            }
        }

        private bool IsHighlighted
        {
            get
            {
                return this.isHighlighted;
            }

            set
            {
                this.isHighlighted = value;
            }
        }

        private INominalBody TargetNomBody
        {
            get
            {
                return this.targetNomBody;
            }

            set
            {
                this.targetNomBody = value;
            }
        }

        private IMesh TargetMesh
        {
            get
            {
                return this.targetMesh;
            }

            set
            {
                this.targetMesh = value;
            }
        }

        private int CurrentState
        {
            get
            {
                return this.currentState;
            }
            set
            {
                this.currentState = value;
            }
        }

        private KeyValuePair<Point3D?, IEvaluation> CurrentVertex
        {
            get
            {
                return this.currentVertex;
            }
            set
            {
                this.currentVertex = value;
            }
        }

        private IList<KeyValuePair<Point3D, IEvaluation>> Vertices
        {
            get
            {
                return this.vertices;
            }
            set
            {
                this.vertices = value;
            }
        }

        private IList<KeyValuePair<Point3D, IEvaluation>> ValidVertices
        {
            get
            {
                // Evaluated on every access; keeps only entries whose evaluation exists and is not
                // deleted, which drops cursor placeholders and geometry removed since it was
                // picked.
                return this.Vertices.Filter(pair => pair.Value != null && !pair.Value.IsDeleted);
            }
        }

        private ITrimmedCurve CurveToProject
        {
            get
            {
                return this.curveToProject;
            }
            set
            {
                this.curveToProject = value;
            }
        }

        /// <summary>
        /// Draw a preview given the existing vertex / best guess vertex
        /// </summary>
        private void Preview()
        {
            // Runs first so a periodic curve gets its closing vertex before the spline is built.
            this.UpdateVertices();

            IList<Point3D> optVertices = new List<Point3D>();
            // ValidVertices filters again on each read inside this loop; the keys come out in the
            // same order as in Vertices.
            for (int i = 0; i < this.ValidVertices.Count; i++)
            {
                optVertices.Add(this.ValidVertices[i].Key);
            }
            // Interpolates a cubic spline through the valid points with no end tangents given,
            // closed when IsPeriodic; a null result empties the preview, so Render draws no curve
            // and the finish command is disabled.
            ISpline cSpline = SplineCurve.InterpolateCubic(optVertices, null, null, this.IsPeriodic);

            if (cSpline == null)
            {
                // The Count check means Clear runs only when curves exist, so the empty fallback
                // returned by the getter is never cleared.
                if (this.ProjectedCurves.Count > 0)
                    this.ProjectedCurves.Clear();
            }
            else
            {
                this.CurveToProject = TrimmedCurve.Create(cSpline);

                if (this.TargetNomBody != null)
                {
                    // Body path: the helper projects the spline onto the target body using the
                    // valid vertices.
                    ProjectedCurves = SketchOnSolidHelper.CreateFaceCurve(this.CurveToProject, this.ValidVertices, TargetNomBody, null);
                }
                else
                {
                    // Mesh path: the spline is tessellated, each tessellation point is moved to
                    // its closest mesh point, and a new spline is fitted through those points.
                    ConnectedMesh mesh = ((BodyDisplay)GraphicsSceneContext.GetMeshDisplay(this.TargetMesh)).ConnectedMesh;
                    if (mesh != null)
                    {
                        // Prepared once per mesh before the closest-point query; MandatoryCleanup
                        // removes it when the tool ends.
                        if (!mesh.HasThicknessClass)
                            mesh.SetThicknessClass();
                        // The mesh query works in the mesh's own coordinates, so the curve is
                        // moved by the inverse master transform here and the fitted result is
                        // moved back by the master transform.
                        ITrimmedCurve transCurveToProject = this.CurveToProject;
                        Matrix masterTransform = this.TargetMesh.MasterTransform;
                        bool transformed = !masterTransform.IsIdentity;
                        if (transformed)
                        {
                            transCurveToProject = TrimmedCurve.Create(transCurveToProject, masterTransform.Inverse);
                        }
                        // The chord-length error scales with mesh size: a bounding box diameter of
                        // 250 gives 0.5, so larger meshes are sampled more coarsely; angular and
                        // chordal errors keep their defaults.
                        double chordlenerr = mesh.BoundingBox.Diameter / 500.0;
                        PolylineAccuracy accuracy = new PolylineAccuracy(default(PolylineAccuracy).MaxAngularError, default(PolylineAccuracy).MaxChordalError, chordlenerr);
                        Point3D[] pTriCompsC = transCurveToProject.GetPolyline(accuracy);
                        Point3D[] vertexArray = new Point3D[pTriCompsC.Length];
                        // Fills one closest point per polyline point; if the query fails, the
                        // previous ProjectedCurves stay as they were.
                        bool bOk = mesh.ComputeClosestPoints(pTriCompsC, ref vertexArray, false);
                        if (bOk)
                        {
                            IList<Point3D> vertices = vertexArray.ToList();
                            double parameter;
                            // The fit tolerance is fifty times the standard one, so the refitted
                            // spline may pass near, not exactly through, the mesh points.
                            double fitTolerance = Accuracy.FitTolerance * 50.0;
                            ITrimmedCurve transSksCurveToProject = DefaultModeler.Modeler.CreateSplineByFittingPts(vertices, Vector.Zero, Vector.Zero, fitTolerance, this.IsPeriodic, out parameter);
                            if (transSksCurveToProject != null)
                            {
                                ProjectedCurves = new List<ITrimmedCurve>();
                                // The fitted curve becomes the only projected curve, moved back
                                // into world coordinates when the mesh is transformed.
                                ProjectedCurves.Add(transformed ? TrimmedCurve.Create(transSksCurveToProject, masterTransform) : transSksCurveToProject);
                            }
                        }
                    }
                }
            }

            // Only the overlay is refreshed, which is where Render draws the preview.
            this.Window.ActiveView.UpdateScene(UpdateSceneType.Overlay);
        }

        /// <summary>
        /// When the user wants to finish the face curve.
        /// In this case we apply the last preview.
        /// If you want to exit the whole idea of drawing a face curve we reset the screen.
        /// </summary>
        /// <param name="apply">Apply the face curve. If false, then we are editing the face curves</param>
        /// <param name="deleteLastVertex">When we apply a face curve at the end the vertex is added but not actually placed
        /// we need to delete this last vertex as it is incorrect</param>
        public void ApplyOrEditFaceCurve(bool apply, bool deleteLastVertex)
        {
            // Drops the trailing cursor vertex and rebuilds the preview so the applied curve
            // matches only the points the user placed.
            if (deleteLastVertex)
            {
                int cnt = this.Vertices.Count;
                if (cnt > 0)
                    this.Vertices.RemoveAt(cnt - 1);
                this.Preview();
            }
            if (apply)
            {
                // Needs at least two entries in Vertices; with fewer, nothing is executed but the
                // handler is still reset below.
                if (this.Vertices.Count > 1)
                {
                    if (this.TargetNomBody != null || this.TargetMesh != null)
                    {
                        // Snapshot taken before the command runs, so the UI undo action added
                        // afterwards starts from the picked curve.
                        SketchOnSolidHandlerState oldState = this.GetState();

                        ICommand command = null;
                        if (this.TargetNomBody != null)
                        {
                            // Bodies with unfold information get the sheet metal command, which
                            // takes no periodic flag.
                            if (SheetMetalUnfoldInfo.GetUnfoldInfo(this.TargetNomBody.Parent) == null) 
                            {
                                command = new SketchOnSolidCommand(this.Window, this.CurveToProject, this.ValidVertices, this.TargetNomBody, IsPeriodic);
                            }
                            else
                            {
                                command = new UnfoldedSheetMetalSketchOnSolidCommand(
                                                                                     this.Window,
                                                                                     CurveToProject,
                                                                                     ValidVertices,
                                                                                     TargetNomBody);
                            }
                        }
                        else
                        {
                            command = new SketchOnMeshCommand(this.Window, this.CurveToProject, this.ValidVertices, this.TargetMesh);
                        }
                        // The callback pairs the staged command with a UI undo action that moves
                        // the handler from the snapshot to the empty state.
                        Session.Current.ExecuteCommandInStages(command, () =>
                        {
                            UIStateChangeHelper.AddUIStateUndoAction(this, oldState, SketchOnSolidHandlerState.Empty);
                            return true;
                        });
                    }
                }
                // Runs on every apply, whether or not a command was executed, so the next curve
                // starts from empty state.
                this.MandatoryCleanup();
            }
            else
            {
                // Editing begins and the current vertices become the undo baseline, so the first
                // edit records a step from here.
                this.IsEditing = true;
                this.oldState = this.GetState();
            }
        }

        /// <summary>
        /// Writes a vertex at index, appending copies of the new entry until the index exists: with
        /// two entries and index 3, two copies are appended and the last is then overwritten. A
        /// missing point is stored as Point3D.UnDefined. Each time a real point is written,
        /// IsPeriodic is recomputed as whether the first entry equals the last valid one, so
        /// snapping onto the start closes the curve.
        /// </summary>
        void SetPoint(int index, Point3D? pt, IEvaluation eval)
        {
            Point3D point = Point3D.UnDefined;
            if (pt.HasValue)
                point = pt.Value;
            while (index >= this.Vertices.Count)
            {
                Vertices.Add(new KeyValuePair<Point3D, IEvaluation>(point, eval));
            }
            this.Vertices[index] = new KeyValuePair<Point3D, IEvaluation>(point, eval);
            if (pt.HasValue)
                this.IsPeriodic = (this.StartPoint == this.EndPoint);
        }

        Point3D StartPoint
        {
            get
            {
                // Reads the first entry of Vertices even if it is a placeholder, while EndPoint
                // reads only valid entries.
                return this.Vertices.GetFirstMember().Key;
            }
        }

        Point3D EndPoint
        {
            get
            {
                return this.ValidVertices.GetLastMember().Key;
            }
        }

        /// <summary>
        /// Called after each placed vertex. While picking continues the placement becomes an undo
        /// step; once a repeated point ends picking, the handler switches to editing mode instead.
        /// </summary>
        void IncrementState()
        {
            base.mouseOperation = MouseOperation.Pan;
            if (this.ContinuePicking())
                this.RecordUndoState();
            else
                this.ApplyOrEditFaceCurve(false, false);
        }

        private bool ContinuePicking()
        {
            // detect the following condition:
            //                            *
            //          *                 *
            //                       or   *
            //          *              ******
            //       ******              *
            //          *                *

            // if after finding a repeated point a second point repeats
            // the tool guide will remain.
            // the curves above will be considered closed spine-wise

            List<Point3D> points = new List<Point3D>();

            // Among entries with an evaluation, picking stops when one repeats the point just
            // before it, once at least two such points have been collected.
            foreach (KeyValuePair<Point3D, IEvaluation> point in this.Vertices)
            {
                if (point.Value != null)
                {
                    if (points.Count > 1)
                    {
                        if (points[points.Count - 1] == point.Key)
                            return false;
                    }
                    points.Add(point.Key);
                }
            }

            // fail if less than three points or two and the user has picked 
            // in same place. This case is caught above (close spine wise)
            if (this.Vertices.Count < 3 || points.Count < 2)
                return true;

            // detect:
            //                              *
            //          *                   *
            //    or                     or  *
            //          *               ******
            //       ******       *          *
            //          ?         *   *
            //               *         *
            //              *           *
            //              *           * 

            for (int i = 0; i < this.Vertices.Count - 1; i++)
            {
                if (this.Vertices[i].Value != null)
                {
                    if (this.EndPoint == this.Vertices[i].Key)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Cleanup any used variables before exiting
        /// </summary>
        private void MandatoryCleanup()
        {
            // Puts the handler back to its initial picking state and releases both targets.
            this.CurrentState = 0;
            this.Vertices.Clear();
            if (this.ProjectedCurves.Count > 0)
                this.ProjectedCurves.Clear();

            this.TargetNomBody = null;
            this.oldState = SketchOnSolidHandlerState.Empty;
            this.mouseOperation = MouseOperation.None;
            this.IsEditing = false;
            this.IsPeriodic = false;
            // TargetMesh must still be set here to reach the mesh whose thickness class Preview
            // added, so this block runs before it is nulled.
            if (this.TargetMesh != null)
            {
                ConnectedMesh mesh = ((BodyDisplay)GraphicsSceneContext.GetMeshDisplay(this.TargetMesh)).ConnectedMesh;
                if (mesh != null)
                    mesh.RemoveThicknessClass();
            }
            this.TargetMesh = null;
        }

        /// <summary>
        /// Records a step from the baseline to the current state and makes the current state the
        /// new baseline, so consecutive calls form a chain of single undo steps.
        /// </summary>
        private void RecordUndoState()
        {
            SketchOnSolidHandlerState newState = this.GetState();
            UIStateChangeHelper.RecordUIStateUndoAction(this, oldState, newState);
            this.oldState = newState;
        }
        #endregion

        #region ICommandHandler Members

#pragma warning disable 1591
        public event EventHandler Reset;
#pragma warning restore 1591

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Redundant sets return early so command handlers and the Rolled subscription are
                // never added or removed twice.
                if (value == this.IsEnabled)
                    return;

                base.IsEnabled = value;
                this.SetCommandHandlers(value);

                if (value)
                    Session.Current.Rolled += this.SessionRolled;
                else
                    Session.Current.Rolled -= this.SessionRolled;

                // The selection is cleared on both enable and disable.
                CurrentContext.ClearSelection();
            }
        }
        #endregion

        #region Public/Protected methods

        public bool GetPeriodic()
        {
            return this.IsPeriodic;
        }

        /// <summary>
        /// Preview runs at once; turning periodic on makes UpdateVertices append a closing vertex.
        /// </summary>
        public void SetPeriodic(bool value)
        {
            this.IsPeriodic = value;
            this.Preview();
        }

        /// <summary>
        /// Updates the vertices - used to make the start and end points the same
        /// for periodic spines
        /// </summary>
        void UpdateVertices()
        {
            // if the user sets the curve periodic after placing the last vertex 
            // after the first check then add the last vertex to make ends match
            if (this.IsPeriodic && this.Vertices.Count > 2)
            {
                // Appends a copy of the first vertex so the spline's ends coincide; once the ends
                // are equal nothing is added, so repeated previews don't keep appending.
                if (this.StartPoint != this.EndPoint)
                {
                    this.Vertices.Add(this.Vertices[0]);
                }
            }

        }

        /// <summary>
        /// Adds a point (that is being highlit) to the curve
        /// </summary>
        public void AddPoint()
        {
            // Needs a preview curve, a hovered point and the highlight that OnMouseMove sets when
            // the cursor is near a projected curve.
            if (this.CurveToProject == null || this.CurrentVertex.Key == null)
                return;

            if (!this.IsHighlighted)
                return;

            Point3D vertex = (Point3D)this.CurrentVertex.Key;

            // Position along the unprojected spline decides the slot: the point goes before the
            // first vertex, other than the last, whose parameter is greater. With vertex
            // parameters 0, 0.3, 0.7 and 1 and a new point at 0.5, index stops at 2, between the
            // second and third vertices; if none is greater, index ends at Count - 1, before the
            // last vertex.
            double parameter = this.CurveToProject.ProjectPoint(vertex).Param;
            int index = 0;
            for (; index < this.Vertices.Count - 1; index++)
            {
                if (this.CurveToProject.ProjectPoint(this.Vertices[index].Key).Param > parameter)
                    break;
            }
            KeyValuePair<Point3D, IEvaluation> newVertex = new KeyValuePair<Point3D, IEvaluation>(vertex, this.CurrentVertex.Value);
            this.Vertices.Insert(index, newVertex);
            // The insertion is previewed and recorded as one undo step.
            this.Preview();
            this.RecordUndoState();
        }

        /// <summary>
        /// Drag an already placed point
        /// </summary>
        void DragPoint()
        {
            // Needs a target vertex chosen on hover and a hovered point to move it to.
            if (this.EditingVertex == -1)
                return;
            if (this.CurrentVertex.Key == null)
                return;

            int last = this.Vertices.Count - 1;
            //if we are dragging a vertex on a periodic spine
            //the start and end point must be moved together
            //otherwise you get a non-continuous curve
            if (this.IsPeriodic && (this.EditingVertex == 0 || this.EditingVertex == last))
            {
                // Both ends get the same point, so SetPoint's check keeps the curve periodic.
                this.SetPoint(0, this.CurrentVertex.Key, this.CurrentVertex.Value);
                this.SetPoint(last, this.CurrentVertex.Key, this.CurrentVertex.Value);
            }
            else
            {
                this.SetPoint(this.EditingVertex, this.CurrentVertex.Key, this.CurrentVertex.Value);
            }
            this.Preview();
        }

        /// <summary>
        /// Remove a point from the curve
        /// </summary>
        public void RemovePoint()
        {
            // Works only in editing mode with a vertex under the cursor; EditingVertex is cleared
            // because the indices after it shift.
            if (this.IsEditing && this.EditingVertex != -1)
            {
                this.Vertices.RemoveAt(this.EditingVertex);
                this.EditingVertex = -1;
                this.Preview();
                this.RecordUndoState();
            }
        }

        /// <summary>
        /// Adding a point is offered only while a projected curve is highlighted.
        /// </summary>
        public bool CanAddFaceCurvePointShownInMenu()
        {
            return this.IsHighlighted;
        }

        /// <summary>
        /// Finishing is offered once a preview curve exists.
        /// </summary>
        public bool CanFinishFaceCurveShownInMenu()
        {
            return (this.ProjectedCurves.Count > 0);
        }

        public bool CanRemoveFaceCurvePointShownInMenu()
        {
            return (this.EditingVertex != -1);
        }

        #endregion

        #region Callback Methods

        void SessionRolled(object sender, EventArgs e)
        {
            this.Preview();
        }

        #endregion

        #region private methods
        /// <summary>
        /// Check if two points are on top of each other with in tolerance
        /// </summary>
        /// <param name="firstPoint"> Coordinates of the first point</param>
        /// <param name="secPoint"> Coordinates of the second point</param>
        /// <returns></returns>
        bool OverlapWithinTolerance(Point3D firstPoint, Point3D secPoint)
        {
            // The tolerance is a screen distance turned into model units at the first point, so
            // overlap feels the same at any zoom; comparing squares avoids a square root. If the
            // product is 0.2, points closer than 0.2, squared 0.04, overlap.
            double dCheckDist = SnapInfo.SnapEpsilon * CurrentContext.ActiveGraphics.GetPixelSize(firstPoint);
            double dCheckDist_2 = dCheckDist * dCheckDist;
            if ((firstPoint - secPoint).MagnitudeSquared < dCheckDist_2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Binds or unbinds the execute and update handlers of the finish command; IsEnabled calls
        /// it with the new enabled state.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideFaceCurveComplete",
              new UICommandEventHandler(this.ToolGuideFaceCurveComplete_Execute),
              new System.EventHandler(this.ToolGuideFaceCurveComplete_Update),
              add);
        }

        private void ToolGuideFaceCurveComplete_Execute(object sender, UICommandEventArgs e)
        {
            // While picking, the trailing cursor vertex is dropped; in editing mode every vertex
            // is real and kept.
            this.ApplyOrEditFaceCurve(true, !this.IsEditing);
        }

        /// <summary>
        /// The finish button is enabled only while a preview curve exists.
        /// </summary>
        private void ToolGuideFaceCurveComplete_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = !this.ProjectedCurves.IsEmpty();
        }

        /// <summary>
        /// Function that tells if two evals are disjoint, that is if they don't belong to
        /// the same body at all.
        /// </summary>
        /// <param name="referenceEvalOcc"> The first eval to check 
        /// since we need to know the original objects on top of comparing the faces,
        /// we have to pass in the comparing objects.</param>
        /// <param name="currentEvalOcc"> The second eval to check for overlaps</param>
        /// <returns> Are the two evals disjoint or not</returns>
        private bool EvalsAreDisjoint(IEvaluation referenceEvalOcc, IEvaluation currentEvalOcc)
        {
            // Occurrences are reduced to their masters so an occurrence and its master compare as
            // the same geometry.
            IEvaluation referenceEval = referenceEvalOcc.GetMaster();
            IEvaluation currentEval = currentEvalOcc.GetMaster();

            IMeshPoint referenceMeshPoint = referenceEval as IMeshPoint;
            IMeshPoint currentMeshPoint = currentEval as IMeshPoint;
            ISketchCurve currentSketchCurve = currentEval as ISketchCurve;
            // A mesh point is not disjoint from another point on the same mesh or from any sketch
            // curve; other mesh cases fall through to the face tests, whose lists stay empty for
            // mesh points, so they end as disjoint.
            if (referenceMeshPoint != null)
            {
                if ((currentMeshPoint != null && referenceMeshPoint.Parent == currentMeshPoint.Parent) || 
                    currentSketchCurve != null)
                {
                    return false;
                }
            }

            INominalFace referenceFace = referenceEval as INominalFace;
            INominalEdge referenceEdge = referenceEval as INominalEdge;
            IEdgePoint referenceEdgePoint = referenceEval as IEdgePoint;

            // Collects the reference faces: the face itself, the faces of an edge, or the faces
            // adjacent to an edge point; any other kind leaves the list empty.
            List<IFace> referenceModelerFaceList = new List<IFace>();
            if (referenceFace != null)
            {
                referenceModelerFaceList = new List<IFace>(new[] { referenceFace.ModelerFace });
            }
            else if (referenceEdge != null)
            {
                referenceModelerFaceList = new List<IFace>(referenceEdge.Faces.ConvertAll(f => f.ModelerFace));
            }
            else if (referenceEdgePoint != null)
            {
                foreach (IDesignFace face in referenceEdgePoint.AdjacentFaces)
                {
                    referenceModelerFaceList.Add(face.ModelerFace);
                }
            }

            INominalFace currentFace = currentEval as INominalFace;
            INominalEdge currentEdge = currentEval as INominalEdge;
            IEdgePoint currentEdgePoint = currentEval as IEdgePoint;

            List<IFace> currentModelerFaceList = new List<IFace>();
            if (currentFace != null)
            {
                currentModelerFaceList = new List<IFace>(new[] { currentFace.ModelerFace });
            }
            else if (currentEdge != null)
            {
                currentModelerFaceList = new List<IFace>(currentEdge.Faces.ConvertAll(f => f.ModelerFace));
            }
            else if (currentEdgePoint != null)
            {
                foreach (IDesignFace face in currentEdgePoint.AdjacentFaces)
                {
                    currentModelerFaceList.Add(face.ModelerFace);
                }
            }

            // One face pair that is not disjoint gives false; when either list is empty the loops
            // never run and the result is true.
            foreach (IFace currentFace1 in currentModelerFaceList)
            {
                foreach (IFace referenceFace1 in referenceModelerFaceList)
                {
                    if (!referenceFace1.IsDisjoint(currentFace1))
                        return false;
                }
            }

            return true;
        }
        #endregion

        #region Event Methods

        #region IInteractionHandler Members
#pragma warning disable 1591
        public void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // The cursor vertex is rebuilt from the preselection on every move.
            Point3D? refinePoint = CurrentContext.PreselectionPoint.RefinedPoint;
            this.CurrentVertex = new KeyValuePair<Point3D?, IEvaluation>(refinePoint, CurrentContext.Preselection);
            //for face curves, it is ok to have a sketch curve on a design face
            //so if there is a sketch curve continue searching for meshpoint or curves on mesh
            ISketchCurve sketchCurve = this.CurrentVertex.Value as ISketchCurve;
            // A sketch curve hit is replaced by a mesh point from the preselection list that lies
            // on the target mesh, or on any mesh before a target exists; with no break, the last
            // matching mesh point wins.
            if (sketchCurve != null)
            {
                foreach (IEvaluation eval in CurrentContext.PreselectionList)
                {
                    if (eval == sketchCurve)
                        continue;
                    IMeshPoint eval1 = eval as IMeshPoint;
                    if (eval1 != null)
                    {
                        IMesh mesh = this.TargetMesh;
                        if (mesh == null || (eval1.Parent == mesh))
                            this.CurrentVertex = new KeyValuePair<Point3D?, IEvaluation>(refinePoint, eval);
                    }
                }
            }

            // With more than two entries, a cursor within snap tolerance of the start is moved
            // exactly onto it, so SetPoint sees equal ends and marks the curve periodic, and a
            // click there ends picking.
            if (refinePoint != null && Vertices.Count > 2 && OverlapWithinTolerance(this.StartPoint, refinePoint.Value))
            {
                refinePoint = new Point3D(StartPoint);
                CurrentVertex = new KeyValuePair<Point3D?, IEvaluation>(refinePoint, CurrentContext.Preselection);
            }
            else if (ValidVertices.Count > 0)
            {
                KeyValuePair<Point3D, IEvaluation> lastPoint;
                // Otherwise a hover on geometry disjoint from the last valid vertex clears the
                // cursor vertex, which then becomes a placeholder the preview ignores.
                ValidVertices.TryGetTail(out lastPoint);

                if (EvalsAreDisjoint(lastPoint.Value, CurrentContext.Preselection))
                {
                    Point3D? nullRefinePoint = null;
                    CurrentVertex = new KeyValuePair<Point3D?, IEvaluation>(nullRefinePoint, null);
                }
            }
            if (IsEditing)
            {
                // In editing mode, moving with the left button held drags the vertex chosen on
                // hover; any other move re-evaluates which vertex or curve the cursor is over.
                if (eventArgs.Button == MouseButtons.Left)
                {
                    if (this.EditingVertex == -1)
                        return;

                    this.DragPoint();
                }
                else
                {
                    // Hover clears the target vertex and highlight, then targets the first vertex
                    // within snap tolerance.
                    this.EditingVertex = -1;
                    this.IsHighlighted = false;
                    if (this.CurrentVertex.Key == null)
                        return;
                    Point3D point = this.CurrentVertex.Key.Value;
                    for (int i = 0; i < this.Vertices.Count; i++)
                    {
                        if (this.Vertices[i].Value != null && this.OverlapWithinTolerance(this.Vertices[i].Key, point))
                        {
                            this.EditingVertex = i;
                            break;
                        }
                    }
                    if (this.EditingVertex != -1)
                        return;

                    // Only when no vertex is near is the cursor tested against the projected
                    // curves, which enables AddPoint.
                    if (this.ProjectedCurves != null)
                    {
                        foreach (ITrimmedCurve sketchCurv in this.ProjectedCurves)
                        {
                            Point3D point1 = sketchCurv.ProjectPoint(refinePoint.Value).Point;
                            if (OverlapWithinTolerance(point, point1))
                            {
                                this.IsHighlighted = true;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // While picking, the hovered point goes into slot CurrentState, the trailing
                // cursor vertex, and the preview follows the cursor live.
                this.SetPoint(this.CurrentState, this.CurrentVertex.Key as Point3D?, this.CurrentVertex.Value);
                this.Preview();
            }
        }
        public void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // A press with any button other than the left one clears the preselection.
            if (eventArgs.Button != MouseButtons.Left)
            {
                CurrentContext.Preselection = null;
            }
        }

        public void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // Releasing the left button ends a drag and records one undo step for the whole drag
            // rather than one per move.
            if (this.IsEditing && this.EditingVertex != -1 && eventArgs.Button == MouseButtons.Left)
            {
                this.RecordUndoState();
            }
        }
#pragma warning restore 1591
        #endregion
        #endregion

        #region IInputHandler Members
        public bool UpdateSelectionFirst
        {
            get { return true; }
        }
#pragma warning disable 1591
        public override void StartClick(ILine cursorRay)
        {
            this.IsEditing = false;
            // The first pick requires an evaluation and fixes the target; a sketch curve is
            // swapped for another valid preselected item first, and the target becomes its nominal
            // body or, failing that, its mesh.
            if (currentState == 0)
            {
                if (CurrentVertex.Value == null)
                    return;

                ISketchCurve sketchCurve = CurrentVertex.Value as ISketchCurve;
                if (sketchCurve != null)
                {
                    Point3D pt = CurrentVertex.Key.Value;
                    foreach (IEvaluation eval in CurrentContext.PreselectionList)
                    {
                        if (IsValid(eval, true) && eval != sketchCurve)
                        {
                            CurrentVertex = new KeyValuePair<Point3D?, IEvaluation>(CurrentVertex.Key, eval);
                            break;
                        }
                    }
                }
                this.TargetNomBody = CurrentVertex.Value.GetParent<INominalBody>();
                if (this.TargetNomBody == null)
                    this.TargetMesh = CurrentVertex.Value.GetParent<IMesh>();
            }

            // The point is kept in the current slot and the index advances, so the next mouse move
            // writes a new cursor vertex.
            this.SetPoint(this.CurrentState, this.CurrentVertex.Key as Point3D?, this.CurrentVertex.Value);
            this.CurrentState++;
            this.IncrementState();
        }
#pragma warning restore 1591
        #endregion

        #region ISelectionHandler Members
#pragma warning disable 1591
        public override void Click(ILine cursorRay)
        {
            // Clicks are ignored in editing mode and until a preview curve exists, so a point is
            // added only after the spline could be projected.
            if (IsEditing)
                return;

            if (this.ProjectedCurves == null || this.ProjectedCurves.Count == 0)
                return;

            // For meshes extra conditions are needed, ignore the vertex if there is a sketch curve on a mesh and
            // if there is a mesh point on a sketch
            if (this.TargetMesh != null)
            {
                // On a mesh, a sketch curve hit is replaced by another valid preselected item, as
                // in StartClick.
                ISketchCurve sketchCurve = this.CurrentVertex.Value as ISketchCurve;
                if (sketchCurve != null)
                {
                    Point3D pt = this.CurrentVertex.Key.Value;
                    foreach (IEvaluation eval in CurrentContext.PreselectionList)
                    {
                        if (IsValid(eval, true) && eval != sketchCurve)
                        {
                            this.CurrentVertex = new KeyValuePair<Point3D?, IEvaluation>(this.CurrentVertex.Key, eval);
                            break;
                        }
                    }
                }
                else
                {
                    IMeshPoint meshPoint = this.CurrentVertex.Value as IMeshPoint;
                    if (meshPoint != null)
                    {
                        foreach (IEvaluation eval in CurrentContext.PreselectionList)
                        {
                            if (eval != meshPoint && sketchCurve != null)
                            {
                                this.CurrentVertex = new KeyValuePair<Point3D?, IEvaluation>(this.CurrentVertex.Key, meshPoint);
                            }
                        }
                    }
                }
            }
            // Places the vertex exactly as StartClick does.
            this.SetPoint(this.CurrentState, CurrentVertex.Key, CurrentVertex.Value);
            this.CurrentState++;
            this.IncrementState();
        }
#pragma warning restore 1591

        public override bool AbortMouseOperation()
        {
            // Traced: over geometry in editing mode this applies the curve; over geometry while
            // picking it drops the cursor vertex and starts editing; away from geometry it always
            // applies.
            Point3D? refinePoint = CurrentContext.PreselectionPoint.RefinedPoint;
            // If the control is hovering over a face curve
            // switch the editing mode
            // otherwise exit the entire touch tool state
            if (refinePoint != null)
                this.ApplyOrEditFaceCurve(this.IsEditing, !this.isEditing);
            else
                this.ApplyOrEditFaceCurve(true, !this.IsEditing);
            return true;
        }

        /// <summary>
        /// Double click to end tool curve
        /// </summary>
        /// <param name="e"> Mouse Click Event Arguments</param>
        /// <returns> Successfully close the face curve</returns>
        public override bool DoubleClick(MouseEventArgs e)
        {
            // Ends picking by removing the trailing cursor vertex and entering editing mode; in
            // editing mode it does nothing but still reports the event handled.
            if (!this.IsEditing)
                this.ApplyOrEditFaceCurve(false, true);
            return true;
        }
        #endregion

        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // Adds the finish button bound to the same command that SetCommandHandlers wires up.
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFaceCurveComplete"));
        }

        bool IToolGuide.Locked
        {
            get { return false; }
        }

        public void ResetToolGuide()
        {
            // Notifies subscribers of Reset, if any.
            if (this.Reset != null)
                this.Reset(this, EventArgs.Empty);
        }
        #region ICustomRender Members

        /// <summary>
        /// Determines whether or not a nom body is visible.
        /// </summary>
        /// <param name="nomBody">The nom body.</param>
        /// <returns>A bool determining if the body is visible.</returns>
        private static bool IsVisible(INominalBody nomBody)
        {
            // Without an active window the item counts as hidden, so Render draws nothing.
            IInteractionWindow ixWindow = InteractionWindow.ActiveWindow;
            if (ixWindow == null)
                return false;
            else
                return AppearanceHelper.IsVisible(nomBody, ixWindow.VisualOverrides);
        }

        /// <summary>
        /// Determines whether or not a mesh is visible.
        /// </summary>
        /// <param name="mesh">The mesh.</param>
        /// <returns>A bool determining if the mesh body is visible.</returns>
        private static bool IsVisible(IMesh mesh)
        {
            IInteractionWindow ixWindow = InteractionWindow.ActiveWindow;
            if (ixWindow == null)
                return false;
            else
                return AppearanceHelper.IsVisible(mesh, ixWindow.VisualOverrides);
        }

        bool ICustomRender.Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Draws only when the body target, or else the mesh target, exists and is visible;
            // otherwise returns false.
            if (this.TargetNomBody == null || !IsVisible(this.TargetNomBody))
            {
                if (this.TargetMesh == null || !IsVisible(this.TargetMesh))
                    return false;
            }

            foreach (ITrimmedCurve curve in this.ProjectedCurves)
            {
                Point3D[] points = curve.GetPolyline(GraphicsSceneContext.TessellationQuality);

                // The whole preview turns green while the cursor is near it, showing that AddPoint
                // can insert a vertex there.
                if (this.IsHighlighted)
                {
                    this.Window.ActiveView.HighLightLine(points, Color.Green, RenderingType.SilhouetteSketch);
                }
                else
                {
                    this.Window.ActiveView.DrawLine(points, LineAppearance.ProjectedCurvePreview);
                }
            }

            // The last entry is skipped because while picking it is the cursor vertex.
            for (int i = 0; i < this.Vertices.Count - 1; i++)
            {
                SnapAnnotation.RenderSprite(render, "OblaLio.Resources.BallSmallColored.png",
                    this.Vertices[i].Key, Vector.Zero, Color.Red);
            }
            // In editing mode the last valid vertex is a real point, so it is drawn separately,
            // and the vertex under the cursor gets the large yellow sprite.
            if (this.IsEditing)
            {
                //last vertex = cursor position 
                SnapAnnotation.RenderSprite(render, "OblaLio.Resources.BallSmallColored.png",
                    this.EndPoint, Vector.Zero, Color.Red);
                if (this.EditingVertex != -1)
                    SnapAnnotation.RenderSprite(render, "OblaLio.Resources.BallLargeColoredHighlit.png",
                        this.Vertices[this.EditingVertex].Key, Vector.Zero, Color.Yellow);
            }

            return true;
        }

        #endregion

        #region ISelectionPostFilter Members

        /// <summary>
        /// Determine whether or not a target is valid.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="preselection">A bool representing if an object is preselected.</param>
        /// <returns>A bool stating validity.</returns>
        public virtual bool IsValid(IEvaluation target, bool preselection)
        {
            // Accepts edge points, edges and faces; mesh points and sketch curves count only with
            // the AdditiveMfg license. With a body target the item must belong to that body; with
            // a mesh target it must belong to that mesh unless it is a sketch curve; before any
            // target, every accepted kind passes.
            if (target == null)
                return false;

            IEdgePoint edgePoint = target as IEdgePoint;
            INominalEdge edge = target as INominalEdge;
            INominalFace face = target as INominalFace;
            IMeshPoint meshPoint = License.Instance.AdditiveMfg ? target as IMeshPoint : null;
            ISketchCurve sketchEdge = License.Instance.AdditiveMfg ? target as ISketchCurve : null;

            if (edgePoint == null && edge == null && face == null && meshPoint == null 
                && sketchEdge == null)
                return false;


            if (this.TargetNomBody != null)
            {
                return this.TargetNomBody == target.GetParent<INominalBody>();
            }
            return this.TargetMesh == null || (this.TargetMesh == target.GetParent<IMesh>() 
                || sketchEdge != null);
        }

        /// <summary>
        /// Key down and key press are never handled here.
        /// </summary>
        bool IKeyboardHandler.ProcessKeyDown(KeyEventArgs e)
        {
            return false;
        }
        bool IKeyboardHandler.ProcessKeyPress(KeyPressEventArgs e)
        {
            return false;
        }
        bool IKeyboardHandler.ProcessKeyUp(KeyEventArgs e)
        {
            // Delete, on key release, removes the vertex under the cursor in editing mode and is
            // reported handled even when nothing was removed; other keys pass through.
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    this.RemovePoint();
                    return true;
            }

            return false;
        }
        #endregion
#pragma warning restore 1591
    }
}
