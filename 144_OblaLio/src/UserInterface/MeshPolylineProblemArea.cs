/*
 * Problem area that draws mesh points as polylines, each built from the positions the point walks
 * through. Box selection counts only when every vertex of every polyline is inside the pick box.
 * The polylines are rebuilt from the mesh points each time they are requested.
 */
using OblaLio.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
    internal class MeshPolylineProblemArea : SpherePolylineProblemArea<IMeshPoint>
    {
        public MeshPolylineProblemArea(UIObject parent, ICollection<IMeshPoint> meshPoints, IControlProblemAreaSelection selectionController)
            : base(parent, meshPoints, selectionController)
        {
        }

        protected override IList<Point3D[]> CreatePolylines()
        {
            // Each mesh point becomes one polyline, so N points give N arrays.
            return TypedEvals.Select(meshPoint => meshPoint.WalkPositions(true).ToArray()).ToList();
        }

        public override IProblemArea Clone()
        {
            // The clone has no parent but shares the same points and selection controller.
            return new MeshPolylineProblemArea(null, this.TypedEvals, this.SelectionController);
        }

        public override bool IsBoxSelected(PickBoxInfo pickBoxInfo)
        {
            // Returns false at the first point outside the box; with no points at all, the area
            // counts as selected.
            foreach (var p in CreatePolylines().SelectMany(p => p))
            {
                if (!PickBoxHelper.SelectPoint(pickBoxInfo, p))
                {
                    return false;
                }
            }
            return true;
        }

        public override bool ProvidesBoxSelection
        {
            get { return true; }
        }

        /// <summary>
        /// An area with no selection controller (the check-mesh form's), as MeshVertexProblemArea makes.
        /// </summary>
        public MeshPolylineProblemArea(UIObject parent, ICollection<IMeshPoint> meshPoints)
            : this(parent, meshPoints, null)
        {
        }
    }
}
