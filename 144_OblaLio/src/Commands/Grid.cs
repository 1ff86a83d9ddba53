using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// The volume grid layer of the scripts: conversions between meshes, implicit functions and volume
    /// grids, grid booleans, filters, fields, mass properties and grid files, over the program's volume
    /// glue (<see cref="VoxelGrid"/>, <see cref="VolumetricOp"/>, <see cref="VolumetricFilter"/>).
    /// </summary>
    public static class Grid
    {
        /// <summary>
        /// The grid of a part: the glue's grid and the part its meshes go into.
        /// </summary>
        private sealed class PartGrid : IGrid
        {
            internal PartGrid(VoxelGrid voxels, IPart part)
            {
                Voxels = voxels;
                Part = part;
            }

            internal VoxelGrid Voxels { get; }

            public IPart Part { get; }

            public void Dispose()
            {
                Voxels.Dispose();
            }
        }

        static VoxelGrid VoxelsOf(IGrid grid)
        {
            return grid == null ? null : ((PartGrid)grid).Voxels;
        }

        static unsafe IGrid Wrap(VDBUtilsAPI.Grid* grid, IPart part)
        {
            return grid == null ? null : new PartGrid(new VoxelGrid(grid), part);
        }

        /// <summary>
        /// The glue's index mesh of the mesh's facets (in the mesh's master space); null for no mesh
        /// or a mesh without facets.
        /// </summary>
        static unsafe VDBUtilsAPI.IndexMesh* IndexMeshOf(IMesh mesh)
        {
            ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(mesh);
            return connectedMesh == null ? null : Module1.CreateVdbIndexMesh(connectedMesh.m_ptMesh);
        }

        static unsafe void Release(VDBUtilsAPI.IndexMesh* indexMesh)
        {
            if (indexMesh != null)
                Module1.DestroyVdbIndexMesh(indexMesh);
        }

        /// <summary>
        /// The grid of the mesh, sampled at the voxel size within the inner and outer widths of its
        /// surface; a signed distance field when signedDF is set. Null when the mesh has no facets.
        /// </summary>
        public static unsafe IGrid ToGrid(IPart part, IMesh mesh, float voxel, float widthInt, float widthExt, bool signedDF, IProgressTrackerTask progressTracker)
        {
            VDBUtilsAPI.IndexMesh* indexMesh = IndexMeshOf(mesh);
            if (indexMesh == null)
                return null;
            try
            {
                return Wrap(Module1.wjf(indexMesh, voxel, widthInt, widthExt, signedDF), part);
            }
            finally
            {
                Release(indexMesh);
            }
        }

        /// <summary>
        /// The grid of the implicit function (a distance to the surface when distanceEvaluator is
        /// set, else a field value), sampled at the voxel size within the shell widths, the background
        /// value elsewhere; with a mask mesh, only within maskWidthExt of it.
        /// </summary>
        public static unsafe IGrid ToImplicitGrid(IPart part, VoxelGrid.Func3Callback evaluator, bool distanceEvaluator, float background, float voxel,
                                                  float shellWidthInt, float shellWidthExt, IMesh mask, float maskWidthExt, IProgressTrackerTask progressTracker)
        {
            VDBUtilsAPI.IndexMesh* maskMesh = IndexMeshOf(mask);
            try
            {
                return Wrap(Module1.CreateVdbImplicitGrid(evaluator, distanceEvaluator, background, voxel, shellWidthInt, shellWidthExt, maskMesh, maskWidthExt), part);
            }
            finally
            {
                Release(maskMesh);
            }
        }

        /// <summary>
        /// A new mesh in the grid's part: the grid's iso surface at the iso value, within the mask grid
        /// when given, keeping the sharp points of the sharps mesh when given; its facets turned when
        /// reverse is set. Null when the surface is empty.
        /// </summary>
        public static unsafe IMesh ToMesh(IGrid grid, float iso, IGrid mask, IMesh sharps, IProgressTrackerTask progressTracker, bool reverse)
        {
            VoxelGrid maskVoxels = VoxelsOf(mask);
            VDBUtilsAPI.IndexMesh* sharpsMesh = IndexMeshOf(sharps);
            VDBUtilsAPI.Mesh* vdbMesh = null;
            try
            {
                vdbMesh = Module1.wja(VoxelsOf(grid).mGrid, iso, maskVoxels == null ? null : maskVoxels.mGrid, sharpsMesh);
                if (vdbMesh == null)
                    return null;
                ConnectedMeshInternal* meshInternal = Module1.CreateConnectedMeshFromVdbMesh(vdbMesh, reverse);
                if (meshInternal == null)
                    return null;
                return GraphicsSceneContext.CreateMesh(grid.Part, new ConnectedMesh(meshInternal));
            }
            finally
            {
                if (vdbMesh != null)
                    Module1.wio(vdbMesh);
                Release(sharpsMesh);
            }
        }

        /// <summary>
        /// Applies the density field given at the points (each point's density parameter, at least
        /// minField) to the grid through fn; gives the glue's result value.
        /// </summary>
        public static unsafe float ApplyField(IGrid grid, IList<DensityPoint> points, float minField, VolumetricOp.Func1Callback fn, IProgressTrackerTask progressTracker)
        {
            float[] coordinates = new float[3 * points.Count];
            float[] values = new float[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                coordinates[3 * i] = (float)points[i].X;
                coordinates[3 * i + 1] = (float)points[i].Y;
                coordinates[3 * i + 2] = (float)points[i].Z;
                values[i] = (float)points[i].DensityParam;
            }
            fixed (float* pCoordinates = coordinates)
            fixed (float* pValues = values)
            {
                return Module1.VdbApplyField(VoxelsOf(grid).mGrid, pCoordinates, pValues, points.Count, minField, fn);
            }
        }

        /// <summary>
        /// The grid's mass properties: its volume and its surface area.
        /// </summary>
        public static unsafe double[] GridMassProps(IGrid grid)
        {
            float volume = 0f;
            float area = 0f;
            Module1.wko(VoxelsOf(grid).mGrid, &volume, &area);
            return new double[] { volume, area };
        }

        /// <summary>Grid files.</summary>
        public static class IO
        {
            /// <summary>Writes the grid to the file.</summary>
            public static unsafe void Write(IGrid grid, string filename, IProgressTrackerTask progressTracker)
            {
                IntPtr name = Marshal.StringToHGlobalAnsi(filename);
                try
                {
                    Module1.wis(VoxelsOf(grid).mGrid, (sbyte*)name);
                }
                finally
                {
                    Marshal.FreeHGlobal(name);
                }
            }

            /// <summary>The grid of the file, in the part; null when the file gives none.</summary>
            public static unsafe IGrid Read(string filename, IPart part, IProgressTrackerTask progressTracker)
            {
                IntPtr name = Marshal.StringToHGlobalAnsi(filename);
                try
                {
                    return Wrap(Module1.wiu((sbyte*)name), part);
                }
                finally
                {
                    Marshal.FreeHGlobal(name);
                }
            }
        }

        /// <summary>Grid booleans: gridA is changed in place, gridB only read.</summary>
        public static class Boolean
        {
            public static void Unite(IGrid gridA, IGrid gridB, IProgressTrackerTask progressTracker)
            {
                VolumetricOp.Unite(VoxelsOf(gridA), VoxelsOf(gridB), progressTracker);
            }

            public static void Subtract(IGrid gridA, IGrid gridB, IProgressTrackerTask progressTracker)
            {
                VolumetricOp.Subtract(VoxelsOf(gridA), VoxelsOf(gridB), progressTracker);
            }

            public static void Intersect(IGrid gridA, IGrid gridB, IProgressTrackerTask progressTracker)
            {
                VolumetricOp.Intersect(VoxelsOf(gridA), VoxelsOf(gridB), progressTracker);
            }
        }

        /// <summary>Grid filters.</summary>
        public static class Filter
        {
            /// <summary>A filter over the grid; a level set filter when levelsetFilter is set.</summary>
            public static IVolumetricFilter Create(IGrid grid, bool levelsetFilter, IProgressTrackerTask progressTracker)
            {
                return VolumetricFilter.Create(VoxelsOf(grid), levelsetFilter);
            }
        }
    }
}
