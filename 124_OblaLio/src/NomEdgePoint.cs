using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// NomEdgePoint is a point along the NomEdge
    /// NomEdgePoint is similar to NomDesEdgeRefPoint, however the NE point is tied to an edge
    /// instead of a face
    /// </summary>
    internal class NomEdgePoint
    {
        /// <summary>
        /// Cached location of the point; it is recomputed from the edge and proportion on every
        /// read through Point or Proportion unless the edge is deleted.
        /// </summary>
        private Point3D refPoint;

        //0.0 = start of edge, 1.0 = end of edge
        private double proportion;
        private INominalEdge nomEdge;

        /// <summary>
        /// we keep track of these fellas in order to decide if we
        /// need to reverse the direction of the proportion when recalculating it
        /// </summary>
        private bool isEdgeGeomReversed;
        private INominalFace leftFace;
        private INominalFace rightFace;


        /// <summary>
        /// create an edge point referenced to an edge, wherever it may be
        /// </summary>
        /// <param name="proportion">0.0 = start of the edge, 1.0 = end of edge</param>
        public NomEdgePoint(INominalEdge nomEdge, double proportion)
        {
            this.proportion = proportion;
            this.nomEdge = nomEdge;

            refPoint = nomEdge.ModelerEdge.EvalProportion(proportion).Point;
            // The reversed flag and the bounding faces captured here are the baseline that Update
            // compares against to decide whether the proportion must be flipped.
            isEdgeGeomReversed = nomEdge.ModelerEdge.IsReversed;
            ConnectivityHelper.GetLeftAndRightFaces(nomEdge, out leftFace, out rightFace);
        }

        /// <summary>
        /// Get the proportion along an edge
        /// </summary>
        public double Proportion
        {
            get
            {
                Update();
                return proportion;
            }
            /// <summary>
            /// does not update the point and face data, use responsibly
            /// </summary>
            set
            {
                proportion = value;
            }
        }


        /// <summary>
        /// get the actual 3d nominal point
        /// </summary>
        public Point3D Point
        {
            get
            {
                Update();
                return refPoint;
            }
        }


        /// <summary>
        /// set the reference point, for use to ensure the ref point is added to the query projected curve
        /// </summary>
        public Point3D RefPoint
        {
            set
            {
                refPoint = value;
            }
        }

        /// <summary>
        /// ensures this NomEdgePoint is correct
        /// </summary>
        private void Update()
        {
            if (nomEdge.IsDeleted)
            {
                return;
            }

            // Proportion is measured along the edge's current orientation, so a change in
            // IsReversed means the same physical point now sits at 1 - proportion.
            var isGeomRev = nomEdge.ModelerEdge.IsReversed;

            INominalFace queryRightFace = null;
            INominalFace queryLeftFace = null;
            var isConnected = ConnectivityHelper.GetLeftAndRightFaces(nomEdge, out queryLeftFace, out queryRightFace);
            // Without both faces known on each side, the face-swap test below cannot be made, so
            // only the reversed flag decides the flip.
            if (leftFace == null || rightFace == null
                || !isConnected)
            {
                //there is a problem in determining left/right-ness of a face for this edge, not much
                //we can do here. Just make sure we update the point

                //need to check and make sure we change proportion, if the reversed-ness changes
                if (isEdgeGeomReversed != isGeomRev)
                {
                    proportion = 1.0 - proportion;
                }

                // The new faces are stored even if null, so a later call can use the face test
                // once connectivity is restored.
                leftFace = queryLeftFace;
                rightFace = queryRightFace;
                isEdgeGeomReversed = isGeomRev;

                //update the point
                refPoint = nomEdge.ModelerEdge.EvalProportion(proportion).Point;

                return;
            }
            //else able to determine the left/right relationship of the faces
            //make sure these are the faces that bound the edge

            var leftFace_EdgeGeomCorrectOrientation = isEdgeGeomReversed ? rightFace : leftFace;
            var rightFace_EdgeGeomCorrectOrientation = isEdgeGeomReversed ? leftFace : rightFace;

            var leftFace_EdgeGeomCurOrientation = isGeomRev ? queryRightFace : queryLeftFace;
            var rightFace_EdgeGeomCurOrientation = isGeomRev ? queryLeftFace : queryRightFace;
            if (leftFace_EdgeGeomCorrectOrientation != leftFace_EdgeGeomCurOrientation ||
                rightFace_EdgeGeomCorrectOrientation != rightFace_EdgeGeomCurOrientation)
            {
                // Faces exactly swapped means the edge runs the other way, e.g. proportion 0.25
                // becomes 0.75.
                if (leftFace_EdgeGeomCorrectOrientation == rightFace_EdgeGeomCurOrientation &&
                    rightFace_EdgeGeomCorrectOrientation == leftFace_EdgeGeomCurOrientation)
                {
                    //these face bounds have been swapped, so flip the proportion
                    proportion = 1.0 - proportion;
                }
                else if (isEdgeGeomReversed != isGeomRev)
                {
                    // Faces changed but not simply swapped, so fall back to the reversed flag to
                    // decide the flip.
                    proportion = 1.0 - proportion;
                }
            }

            // The baseline is refreshed on every pass; otherwise a later call would flip the
            // proportion a second time.
            leftFace = queryLeftFace;
            rightFace = queryRightFace;
            isEdgeGeomReversed = isGeomRev;

            //finally update the reference point
            refPoint = nomEdge.ModelerEdge.EvalProportion(proportion).Point;
        }
    }
}
