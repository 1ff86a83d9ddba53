/*
 * Caches one edge's dihedral rendering as point-vector pairs, with its min and max values and the
 * step, height and density it was built with.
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
    /// EdgeDihedral info
    /// </summary>
    public abstract class AnalysisDihedralEdgeDrawInfo : IDisposable
    {
        internal double min;
        internal double max;
        internal IList<Pair<Point3D, Vector>> rendering = null;

        // For cache purposes
        internal double step;
        internal double height;
        internal int density = -1;
        /// <summary>
        /// Nulling rendering is enough for CheckUpdate in AnalysisEdgesDihedralDrawInfo to rebuild
        /// this entry on its next pass.
        /// </summary>
        public virtual void Dispose()
        {
            rendering = null;
            density = -1;
        }
    }
}
