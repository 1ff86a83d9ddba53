using System.Collections.Generic;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Data structure to hold all the information required for the evaluation of an interact.
    /// </summary>
    public class PickBoxInfo
    {
        public enum PickBoxType
        {
            /// <summary>
            /// Rectangle pick box.
            /// </summary>
            Rectangle,

            /// <summary>
            /// Polygon pick box.
            /// </summary>
            Polygon
        }

        private PickBoxInfo.PickBoxType type;
        private IInteractionWindow window;
        private GraphicsScene view;
        private IInteractionContext context;
        private PickBox pickBox;
        private IPart part;
        private bool partialSelect;
        private IPlane plane;
        private PickBoxFilter filter;
        private PickboxFaceSelectionMethod faceSelectionMethod;
        private ICollection<ISketchCurveContainer> allSketchesInPlane;
        private IPlane[] boundingPlanes;
        private ICollection<IList<Point3D>> polygonPoints;
        private Matrix transformToPolygonPlane;
        private bool graphicsUpdated;

        /// <summary>
        /// Gets or sets the type of the pick box.
        /// </summary>
        /// <value>
        /// The type of the box.
        /// </value>
        public PickBoxInfo.PickBoxType Type
        {
            get => this.type;
            set => this.type = value;
        }

        /// <summary>
        /// Gets or sets the window.
        /// </summary>
        /// <value>
        /// The window.
        /// </value>
        public IInteractionWindow Window
        {
            get => this.window;
            set => this.window = value;
        }

        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        /// <value>
        /// The view.
        /// </value>
        public GraphicsScene View
        {
            get => this.view;
            set => this.view = value;
        }

        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        /// <value>
        /// The context.
        /// </value>
        public IInteractionContext Context
        {
            get => this.context;
            set => this.context = value;
        }

        /// <summary>
        /// Gets or sets the pick box.
        /// </summary>
        /// <value>
        /// The pick box.
        /// </value>
        public PickBox PickBox
        {
            get => this.pickBox;
            set => this.pickBox = value;
        }

        /// <summary>
        /// Gets or sets the part.
        /// </summary>
        /// <value>
        /// The part.
        /// </value>
        public IPart Part
        {
            get => this.part;
            set => this.part = value;
        }

        /// <summary>
        /// Gets the plane at the cutting/section face, if available.
        /// </summary>
        public IPlane AreaSectionPlane
        {
            get
            {
                // Without a part there is no drawing view to ask, so no section plane can be
                // reported.
                if (this.part == null)
                    return null;

                // Only a part that lives in a drawing view has area sections; for other parts the
                // lookup yields null and the property returns null.
                IDrawingView view = DrawingViewHelper.TryGetView((IEvaluation)this.part);
                if (view == null || !view.HasAreaSections || !view.TryGetOuterSectionPlane(out var plane))
                    return null;

                // The outer section plane comes back in view coordinates and is moved into sheet
                // coordinates, the space the pick box is evaluated in.
                return plane.CreateTransformedCopy(view.TransformToSheet);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [partial select].
        /// </summary>
        /// <value>
        /// <c>true</c> if [partial select]; otherwise, <c>false</c>.
        /// </value>
        public bool PartialSelect
        {
            get => this.partialSelect;
            set => this.partialSelect = value;
        }

        /// <summary>
        /// Gets or sets the plane.
        /// </summary>
        /// <value>
        /// The plane.
        /// </value>
        public IPlane Plane
        {
            get => this.plane;
            set => this.plane = value;
        }

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        /// <value>
        /// The filter.
        /// </value>
        public PickBoxFilter Filter
        {
            get => this.filter;
            set => this.filter = value;
        }

        /// <summary>
        /// Gets or sets the face selection method.
        /// </summary>
        /// <value>
        /// The face selection method.
        /// </value>
        public PickboxFaceSelectionMethod FaceSelectionMethod
        {
            get => this.faceSelectionMethod;
            set => this.faceSelectionMethod = value;
        }

        /// <summary>
        /// Gets all sketches in plane.
        /// </summary>
        /// <value>
        /// All sketches in plane.
        /// </value>
        public ICollection<ISketchCurveContainer> AllSketchesInPlane
        {
            get
            {
                // Read once from the context on first use and kept; later changes to the context's
                // active sketches are not seen by this instance.
                if (this.allSketchesInPlane == null)
                    this.allSketchesInPlane = (ICollection<ISketchCurveContainer>)this.context.ActiveSketches;
                return this.allSketchesInPlane;
            }
        }

        /// <summary>
        /// Gets or sets the bounding planes.
        /// </summary>
        /// <value>
        /// The bounding planes.
        /// </value>
        public IPlane[] BoundingPlanes
        {
            get => this.boundingPlanes;
            set => this.boundingPlanes = value;
        }

        /// <summary>
        /// Gets or sets the polygon points.
        /// </summary>
        /// <value>
        /// The polygon points.
        /// </value>
        public ICollection<IList<Point3D>> PolygonPoints
        {
            get => this.polygonPoints;
            set => this.polygonPoints = value;
        }

        /// <summary>
        /// Gets the transform polygon plane.
        /// </summary>
        /// <value>
        /// The transform polygon plane.
        /// </value>
        public Matrix TransformToPolygonPlane
        {
            get
            {
                // Cached on first use and never reset, so Plane must be set before this is first
                // read; changing Plane afterwards leaves the old transform in place.
                if (this.transformToPolygonPlane == (Matrix)null)
                    this.transformToPolygonPlane = Matrix.CreateTransformToFrame(((IHasFrame)this.Plane).Frame).Inverse;
                return this.transformToPolygonPlane;
            }
        }

        /// <summary>
        /// Refreshes the graphics updated.
        /// </summary>
        /// <remarks>
        /// The graphics query needs normals, etc., which are not calculated until we call this routine.
        /// Ensure that this function is called before each graphics query, but avoid redundant calculations.
        /// </remarks>
        public void UpdateScenesForGraphicsQueryIfNeeded()
        {
            // The scene is rebuilt only while a journal is running, and only once per instance; in
            // interactive use the scene is taken as already current.
            if (!Session.Current.IsJournalRunning || this.graphicsUpdated)
                return;
            // The repaint flag is forced on just for this update, so occluded items also get the
            // normals the query needs; the flag is restored when the using block ends.
            using (new SetFlag(GraphicsScene.RepaintEvenWhenOccluded, true, true))
                this.View.UpdateScene(UpdateSceneType.Both, false, true);
            // Set after the update, so a throwing update leaves the flag clear and the next query
            // tries again.
            this.graphicsUpdated = true;
        }
    }
}
