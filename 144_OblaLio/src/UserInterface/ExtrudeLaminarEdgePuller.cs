/*
 * Extrudes selected edges, together with selected sketch curves, by the pulled distance through
 * one edge handle. SetupHandles chooses the handle frame and position in one of three ways: from
 * the secondary selection's orientation box; when no frame was found and the secondary selection
 * holds only edge points, from a frame built at the edge midpoint; otherwise at the primary
 * selection box centre on the selected plane. The stored frame and center are exposed through the
 * IHasMoveHandle properties, and Pull turns the handle's location and direction into an
 * ExtrudeEdgesCommand.
 */
using System;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// This puller is very tailored to the laminar parameter work flow. It extends an edge perpendicular to its planar face.
    /// </summary>
    class ExtrudeLaminarEdgePuller : BasePuller, IHasMoveHandle
    {
        /// <summary>
        /// Handle frame chosen in SetupHandles and exposed through Frame; it is only assigned
        /// there, never cleared.
        /// </summary>
        private IFrame frame;
        private Point3D center;

        public ExtrudeLaminarEdgePuller(PullTool tool)
            : base(tool)
        {
        }

        public override IInteractionHandler SelectedHandle
        {
            get
            {
                if (Handles.Count == 0)
                    return null;
                return Handles[0];
            }
        }

        public override string Text
        {
            get
            {
                int count = (int) this.SelectionCache.SelectedOrPreselectedEdges.Count;
                return string.Format(count == 1 ? Resources.PullActionExtrudeEdge : Resources.PullActionExtrudeEdges, count);
            }
        }

        public override void SetupHandles()
        {
            base.SetupHandles();

            OrientedBox preselectionOrientationBox = OrientationHelper.GetSelectionBox(this.SelectionCache.SelectionOrPreselection);
            OrientedBox selectionOrientationBox = OrientationHelper.GetSelectionBox(this.SelectionCache.SecondarySelection);

            INominalEdge nominalEdge = ToolHelper.GetFirstObject<INominalEdge>(this.SelectionCache.SelectionOrPreselection);
            if (nominalEdge == null)
                return;

            // A non-empty secondary box supplies the frame, which also blocks the edge-midpoint
            // branch below.
            if (!selectionOrientationBox.IsEmpty)
            {
                this.frame = selectionOrientationBox.Frame;
            }

            // Taken only when no frame is set yet and every secondary member is an edge point.
            if (this.frame == null && this.SelectionCache.SecondarySelection.Count > 0 && this.SelectionCache.SecondarySelectedEdgePoints.Count == this.SelectionCache.SecondarySelection.Count)
            {
                INominalFace nomFace = CollectionHelper.GetFirstMember<INominalFace>(nominalEdge.Faces);
                if (nomFace == null || nomFace.IsDeleted)
                    return;

                IEdge edge = nominalEdge.ModelerEdge;
                // Handle position is the point halfway along the edge by proportion.
                this.center = edge.EvalProportion(0.5).Point;

                var tangentAtCenter = EdgeHelper.Tangent(edge, 0.5);
                var faceNormalAtCenter = EdgeHelper.OutwardNormal(nomFace.ModelerFace, edge, 0.5);
                // Crossing the outward face normal with the edge tangent yields a direction lying
                // in the face and perpendicular to the edge.
                var directionOnFaceNormalToEdge = Vector.Cross(faceNormalAtCenter, tangentAtCenter).Direction;

                // Frame at the midpoint whose axes are the edge tangent and the in-face direction
                // normal to it.
                this.frame = new Frame(this.center, tangentAtCenter, directionOnFaceNormalToEdge);
                
                // The handle's plane passes through the midpoint with the face normal as its
                // normal.
                Handles.Add(new PullEdgeHandle(this.Window, this.center, new Plane(this.center, faceNormalAtCenter), nominalEdge, this.frame));

                return;
            }
            
            IPlane selectedPlane = ToolHelper.GetSelectedPlane(this.Window, this.CurrentContext);
            Box origBox = preselectionOrientationBox.Box;
            // Falls back to the origin when the selection box has no frame.
            center = Point3D.Origin;
            if (preselectionOrientationBox.Frame != null)
                center = Matrix.CreateTransformToFrame(preselectionOrientationBox.Frame) * origBox.Center;
            Handles.Add(new PullEdgeHandle(this.Window, center, selectedPlane, nominalEdge, this.frame)); 
        }

        public override ICommand Pull(IInteractionHandler handle, double distance, PullResults pullResults)
        {
            PullEdgeHandle handler = handle as PullEdgeHandle;
            if (handler == null)
                return null;
            // Needs at least one edge or sketch curve; otherwise no command is built.
            if (this.SelectionCache.SelectedOrPreselectedEdges.Count + this.SelectionCache.SelectedSketchCurves.Count > 0)
            {
                // Extend behaviour and extrude type come from the tool options, and pullResults is
                // passed through to the command.
                return new ExtrudeEdgesCommand(this.Window.RootContext, handler.Location, handler.Direction, this.SelectionCache.SelectedOrPreselectedEdges, this.SelectionCache.SelectedSketchCurves, distance, this.Tool.Options.NaturalExtend, this.Tool.Options.ExtrudeType, pullResults);
            }
            return null;
        }

        public override PullAction Action
        {
            get
            {
                return PullAction.ExtrudeLaminarEdge;
            }
        }

        public Point3D Center
        {
            get
            {
                return this.center;
            }
        }

        public IFrame Frame
        {
            get { return this.frame; }
        }

        public override bool AllowRulerDimensions
        {
            get { return true; }
        }
    }
}
