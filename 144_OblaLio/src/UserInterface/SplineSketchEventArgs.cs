/*
 * Event data that hands handlers a candidate spline curve and the vertices it came from; handlers
 * can write results back through the settable properties.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public class SplineSketchEventArgs : EventArgs
    {
        ITrimmedCurve splineCandidate, modifiedCandidate;
        IList<Point3D> vertices;
        /// <summary>
        /// Starts false, so the candidate counts as invalid unless a handler sets IsValid.
        /// </summary>
        bool isValid = false;

        public SplineSketchEventArgs(ITrimmedCurve splineCandidate, IList<Point3D> vertices)
        {
            this.splineCandidate = splineCandidate;
            this.vertices = vertices;
        }

        public ITrimmedCurve SplineCandidate { get { return splineCandidate; } set { splineCandidate = value; } }
        public bool IsValid { get { return isValid; } set { isValid = value; } }
        public IList<Point3D> Vertices { get { return vertices; } set { vertices = value; } }
        public ITrimmedCurve ModifiedCandidate { get { return modifiedCandidate; } set { modifiedCandidate = value; } }
    }
}
