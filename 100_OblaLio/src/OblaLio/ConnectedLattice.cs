/*
 * Wraps a native connected lattice of vertices joined by edges, each vertex carrying a radius,
 * behind a pointer that the wrapper frees on Dispose. Factory methods build one from a mesh, from
 * a regular grid over a box or from a list of segments. Editing methods such as spur removal and
 * low-radius removal return new wrappers around the lattices the native calls return. The static
 * converters translate between infill density and strut or wall thickness for two families of
 * infill types: triply periodic surfaces go through the VDB utilities, strut lattices through the
 * lattice spine functions, and any other type yields -1.
 */
using System;
using System.Runtime.InteropServices;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;


namespace OblaLio
{
    public partial class ConnectedLattice : IDisposable
    {
        /// <summary>
        /// Null in an empty wrapper; CreateCopy, VisualDebugShowLattice and Destroy check for null
        /// and then do nothing with it.
        /// </summary>
        internal unsafe ConnectedLatticeInternal *m_Lattice;
		
		/// <summary>
		/// The wrapper takes over the pointer: Dispose tears it down and frees it as a 96-byte
		/// block.
		/// </summary>
		public unsafe ConnectedLattice(ConnectedLatticeInternal *inLattice)
        {
			m_Lattice = inLattice;
		}

		public unsafe ConnectedLattice()
		{
			m_Lattice = null;
		}
		
		private void Release()
		{
			Destroy();
		}

		/// <summary>
		/// Tears down the native lattice's members and frees its 96-byte block (as
		/// Module1.DeleteConnectedLattice does), then nulls the pointer, so a second call does nothing.
		/// </summary>
		private unsafe void Destroy()
		{
			ConnectedLatticeInternal* lattice = m_Lattice;
			if (lattice != null)
			{
				Module1.DestroyConnectedLatticeMembers(lattice);
				Module1.delete((void*)lattice, 96UL);
				m_Lattice = null;
			}
		}

		/// <summary>
		/// With copyInternal the native lattice is copied into a new 96-byte block, which the copy
		/// owns; without it the copy wraps the same native lattice. A null lattice gives an empty copy.
		/// </summary>
		public unsafe ConnectedLattice CreateCopy([MarshalAs(UnmanagedType.U1)] bool copyInternal)
		{
			if (m_Lattice == null)
			{
				return new ConnectedLattice();
			}
			if (!copyInternal)
			{
				return new ConnectedLattice(m_Lattice);
			}
			// The raw block is allocated first; CopyConnectedLattice fills it from the current
			// lattice and returns the pointer that the copy wraps.
			ConnectedLatticeInternal* block = (ConnectedLatticeInternal*)Module1.@new(96UL);
			ConnectedLatticeInternal* copy;
			try
			{
				copy = Module1.CopyConnectedLattice(block, m_Lattice);
			}
			catch
			{
				// If copying throws, the raw block is freed before the exception goes on, so the
				// allocation does not leak.
				Module1.delete((void*)block, 96UL);
				throw;
			}
			return new ConnectedLattice(copy);
		}

		public ConnectedLattice Clone([MarshalAs(UnmanagedType.U1)] bool copyInternal)
		{
			return CreateCopy(copyInternal);
		}

        /// <summary>
        /// Maps each strut lattice infill type to the native lattice type of the same name. Every
        /// other type, gyroid for instance, falls through to kUninitializedNode.
        /// </summary>
        public static LatticeTypeInternal ToLatticeTypeInternal(MeshInfillType type)
        {
			LatticeTypeInternal latticeType = LatticeTypeInternal.kUninitializedNode;

			if (type == MeshInfillType.regularCube)
			{
				latticeType = LatticeTypeInternal.kRegularCube;
			}
			else if (type == MeshInfillType.regularCubeWithCenter)
			{
				latticeType = LatticeTypeInternal.kRegularCubeWithCenter;
			}
			else if (type == MeshInfillType.regularCubeWithSideCenters)
			{
				latticeType = LatticeTypeInternal.kRegularCubeWithSideCenters;
			}
			else if (type == MeshInfillType.regularCubeWithBottomCenter)
			{
				latticeType = LatticeTypeInternal.kRegularCubeWithBottomCenter;
			}
			else if (type == MeshInfillType.regularCubeWithBottomCenterWithoutVerticals)
			{
				latticeType = LatticeTypeInternal.kRegularCubeWithBottomCenterWithoutVerticals;
			}
			else if (type == MeshInfillType.regularCubeWithDiagonals)
			{
				latticeType = LatticeTypeInternal.kRegularCubeWithDiagonals;
			}
			else if (type == MeshInfillType.regularDoublePyramidAndFaceDiagonals)
			{
				latticeType = LatticeTypeInternal.kRegularDoublePyramidAndFaceDiagonals;
			}
			else if (type == MeshInfillType.regularDoublePyramidAndVerticalFaceDiagonals)
			{
				latticeType = LatticeTypeInternal.kRegularDoublePyramidAndVerticalFaceDiagonals;
			}
			else if (type == MeshInfillType.regularDoublePyramidAndVerticalFaceDiagonalsAndCross)
			{
				latticeType = LatticeTypeInternal.kRegularDoublePyramidAndVerticalFaceDiagonalsAndCross;
			}
			else if (type == MeshInfillType.regularDoublePyramid)
			{
				latticeType = LatticeTypeInternal.kRegularDoublePyramid;
			}
			else if (type == MeshInfillType.regularDiamond)
			{
				latticeType = LatticeTypeInternal.kRegularDiamond;
			}
			else if (type == MeshInfillType.regularDoublePyramidWithCross)
			{
				latticeType = LatticeTypeInternal.kRegularDoublePyramidWithCross;
			}
			else if (type == MeshInfillType.tet)
			{
				latticeType = LatticeTypeInternal.kTetrahedron;
			}

			return latticeType;
		}

        /// <summary>
        /// cm must not be null, because its mesh pointer is read directly. The native result is
        /// wrapped without a check, so when that call returns null the wrapper is empty.
        /// </summary>
        public static unsafe ConnectedLattice Create(ConnectedMesh cm)
        {
			return new ConnectedLattice(Module1.CreateLatticeFromConnectedMeshInternal(cm.m_ptMesh));
        }


		/// <summary>
		/// Surface types convert through the VDB utilities to a ratio of the cell length and are
		/// then scaled by length: a ratio of 0.1 with length 5 gives 0.5. Strut lattice types
		/// convert through the spine functions, and any other type gives -1. density is narrowed to
		/// float on both paths.
		/// </summary>
		public static double DensityToThickness(MeshInfillType type, double density, double length)
		{
			// Stays null unless type is one of the five triply periodic surface types.
			VDBUtilsAPI.SurfaceType? sType = null;

			if (type == MeshInfillType.gyroid)
			{
				sType = VDBUtilsAPI.SurfaceType.kGyroid;
			}
			else if (type == MeshInfillType.schwarzD)
			{
				sType = VDBUtilsAPI.SurfaceType.kSchwarzD;
			}
			else if (type == MeshInfillType.schwarzP)
			{
				sType = VDBUtilsAPI.SurfaceType.kSchwarzP;
			}
			else if (type == MeshInfillType.neovius)
			{
				sType = VDBUtilsAPI.SurfaceType.kNeovius;
			}
			else if (type == MeshInfillType.lidinoid)
			{
				sType = VDBUtilsAPI.SurfaceType.kLidinoid;
			}

			if (sType != null)
			{
				double v = Module1.DensityToThicknessVDBUtils(sType.Value, (float)density);
				return v * length;
			}

			// Only reached for non-surface types; None marks a type that has no strut spine.
			var lType = Module1.ToLatticeSpineType(type);

			if (lType != LatticeAPI.Spine.Type.None)
			{
				// the ratio is of the diameter, but the lattice radius is a ratio of the length, so multiply by 2.
				return Module1.Thickness(lType, (float)density, (float)length) * 2;
			}

			return -1;
		}


		/// <summary>
		/// Mirrors DensityToThickness. Surface types divide thickness by length before the VDB
		/// conversion, so thickness 0.5 with length 5 gives a ratio of 0.1. Strut types halve the
		/// diameter back to a radius, matching the doubling there. Any other type gives -1.
		/// </summary>
		public static double ThicknessToDenisty(MeshInfillType type, double thickness, double length)
		{
			VDBUtilsAPI.SurfaceType? sType = null;

			if (type == MeshInfillType.gyroid)
			{
				sType = VDBUtilsAPI.SurfaceType.kGyroid;
			}
			else if (type == MeshInfillType.schwarzD)
			{
				sType = VDBUtilsAPI.SurfaceType.kSchwarzD;
			}
			else if (type == MeshInfillType.schwarzP)
			{
				sType = VDBUtilsAPI.SurfaceType.kSchwarzP;
			}
			else if (type == MeshInfillType.neovius)
			{
				sType = VDBUtilsAPI.SurfaceType.kNeovius;
			}
			else if (type == MeshInfillType.lidinoid)
			{
				sType = VDBUtilsAPI.SurfaceType.kLidinoid;
			}

			if (sType != null)
			{
				return Module1.ThicknessToDensityVDBUtils(sType.Value, (float)(thickness / length));
			}

			var lType = Module1.ToLatticeSpineType(type);
			if (lType != LatticeAPI.Spine.Type.None)
			{
				return Module1.ThicknessToDensity(lType, (float)thickness * 0.5f, (float)length);
			}

			return -1;
		}
		/// <summary>
		/// A regular lattice of the given strut type filling the box from low to high, its cells of
		/// side scale. A type that is no strut lattice, or no native lattice, gives null.
		/// </summary>
		public static unsafe ConnectedLattice CreateRegularLattice(Point3D low, Point3D high, double scale, MeshInfillType type)
		{
			ConnectedLatticeInternal* lattice = Module1.CreateRegularConnectedLattice(low, high, scale, ToLatticeTypeInternal(type));
			return lattice != null ? new ConnectedLattice(lattice) : null;
		}

		/// <summary>
		/// segments holds a start and an end point for each strut; ends within tolerance of each other
		/// become one vertex. No native lattice gives null.
		/// </summary>
		public static unsafe ConnectedLattice CreateLatticeFromLineSegments(Point3D[] segments, double tolerance)
		{
			ConnectedLatticeInternal* lattice = Module1.CreateConnectedLatticeFromLineSegments(segments, tolerance);
			return lattice != null ? new ConnectedLattice(lattice) : null;
		}

		public unsafe Point3D[] Vertices()
		{
			return Module1.ConnectedLatticeVertices(m_Lattice);
		}

		/// <summary>
		/// The two vertex indices of each edge.
		/// </summary>
		public unsafe Pair<int, int>[] EdgePairIndices()
		{
			return Module1.ConnectedLatticeEdgePairIndices(m_Lattice);
		}

		/// <summary>
		/// The start and end points of each edge, one after the other: edge j is points 2j and 2j+1.
		/// </summary>
		public Point3D[] EdgePairs()
		{
			var vertices = Vertices();
			var pairs = EdgePairIndices();
			// Two points per edge, so 10 edges give 20 points.
			var points = new Point3D[2 * pairs.Length];
			for (var j = 0; j < pairs.Length; j++)
			{
				points[2 * j] = vertices[pairs[j].First];
				points[2 * j + 1] = vertices[pairs[j].Second];
			}
			return points;
		}

		public unsafe double VertexCosAngle(int vertexIndex)
		{
			return Module1.VertexCosAngle(m_Lattice, vertexIndex);
		}

		public unsafe void VisualDebugShowLattice(VisualBreakpoint breakpoint, System.Drawing.Color color)
        {
            // An empty wrapper draws nothing.
            if(m_Lattice!=null)
            {
				Module1.VisualDebugShowLattice(m_Lattice, breakpoint, color);
			}
            
        }

		public unsafe void WriteEdgeFile(string fileName)
		{
			Module1.WriteEdgeFile(m_Lattice, fileName);
		}

		public unsafe void DebugDumpObj(string fileName)
		{
			Module1.DebugDumpObj(m_Lattice, fileName);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetRadiusAtVertex(int vertexIndex, double inRadius)
		{
			return Module1.SetRadiusAtVertex(m_Lattice, vertexIndex, inRadius);
		}

		public unsafe double GetRadiusAtVertex(int vertexIndex)
		{
			return Module1.GetRadiusAtVertex(m_Lattice, vertexIndex);
		}


		public unsafe void SetGlobalRadius(double inRadius)
		{
			Module1.SetGlobalRadius(m_Lattice, inRadius);
		}

		public unsafe double GetGlobalRadius()
		{
			return Module1.GetGlobalRadius(m_Lattice);
		}


		/// <summary>
		/// shelledCm may be null, in which case a null mesh pointer is passed on. A null native
		/// result gives null; any other result gets a new wrapper, and this wrapper keeps its own
		/// pointer.
		/// </summary>
		public unsafe ConnectedLattice RemoveLatticeSpurs(ConnectedMesh shelledCm)
        {
			ConnectedLattice newLattice = null;
			ConnectedLatticeInternal *newLatticePtr = Module1.RemoveLatticeSpurs(m_Lattice, shelledCm == null ? null : shelledCm.m_ptMesh);

			if (newLatticePtr!=null)
            {
				newLattice = new ConnectedLattice(newLatticePtr);
			}
			return newLattice;
        }

		public unsafe DxWrapper.Vector4[] EdgePairsWithRadius()
        {
			return Module1.EdgePairsWithRadius(m_Lattice);
		}

		/// <summary>
		/// Same shape as RemoveLatticeSpurs: a null native result gives null, and any other result
		/// gets a new wrapper around the returned lattice.
		/// </summary>
		public unsafe ConnectedLattice RemoveVerticesBelowRadiusThreshold(double lowRadius)
        {
			ConnectedLattice connectedLattice = null;
			ConnectedLatticeInternal* lattice = Module1.RemoveVerticesBelowRadiusThreshold(m_Lattice, lowRadius);

			if (lattice != null)
			{
				connectedLattice = new ConnectedLattice(lattice);
			}
			return connectedLattice;
		}

		/// <summary>
		/// other must not be null, because its native pointer is read directly.
		/// </summary>
		public unsafe void CopyOverRadii(ConnectedLattice other)
        {
			Module1.CopyOverRadii(m_Lattice, other.m_Lattice);
        }

        /// <summary>
        /// Both branches free the lattice through Destroy, which nulls the pointer, so disposing a
        /// second time does nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
            else
            {
				Destroy();
            }
		}

        public void Dispose()
        {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
    }
}
