/*
 * Bundles raw native buffers, meshes, counts and numeric settings for one computation in public
 * fields, which callers fill and read directly; CleanUp releases a part of them.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    public unsafe class VarMidSurf
    {
        public TriangleBoxification* Boxes1, Boxes2, Boxes3;
        public double* triangles1, triangles2, uvw_triangles;
        public int* Ids1, Ids2, comp_ids1;
        public tridata* tdata1, tdata2, tdata3;
        public double maxThickness, boxSize, minPct;
        public void* midp, midpd, midpi, midpia, MidPointValues, midd, midda;

        public IList<ConnectedMesh> meshes_;
        public double* PointsIn, dirs_, pts_out_;
        public int index, index_;

        /// <summary>
        /// Passes tdata1 to Module1.wfi, disposes every non-null mesh in meshes_ and then the list
        /// itself when it is disposable, and finally passes Ids1, Ids2 and comp_ids1 to
        /// Module1.wfi; meshes_ must be set first, since its Count is read unguarded.
        /// </summary>
        public void CleanUp()
        {
            Module1.wfi(tdata1);

            for (int i_m = 0, m_count = meshes_.Count; i_m < m_count; ++i_m)
            {
                System.IDisposable m = meshes_[i_m];
                if (m != null) m.Dispose();
            }
            (meshes_ as System.IDisposable)?.Dispose();
            Module1.wfi(Ids1);
            Module1.wfi(Ids2);
            Module1.wfi(comp_ids1);
        }
    }
}
