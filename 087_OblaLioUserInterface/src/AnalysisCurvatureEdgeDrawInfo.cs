/*
 * Caches one edge's curvature rendering as point-vector pairs, with the min and max over them and
 * the step, height and density the rendering was built from.
 */
using System;
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;


namespace OblaLio.UserInterface
{
    /// <summary>
    /// EdgeCurvature info
    /// </summary>
    public abstract class AnalysisCurvatureEdgeDrawInfo : IDisposable
    {
        internal double min;
        internal double max;
        internal IList<Pair<Point3D, Vector>> rendering = null;

        // For cache purposes
        internal double step;
        internal double height;
        internal int density = -1;
        /// <summary>
        /// Leaves min, max, step and height as they were, so only the rendering list and density
        /// change.
        /// </summary>
        public virtual void Dispose()
        {
            rendering = null;
            density = -1;
        }

    }
}
