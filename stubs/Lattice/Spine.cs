// Stand-in for the lattice library (LatticeAPI, UtilsAPI) (native, not here): only the types the glue of 100_OblaLio names.
// The glue holds them by pointer and hands them to the library's entry points; no layout is read.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LatticeAPI
{
	/// <summary>
	/// A lattice spine, held by pointer.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct Spine
	{
		private long data;

		/// <summary>
		/// The spine shapes and strut cells the library builds lattices on.
		/// </summary>
		internal enum Type
		{
			invalid,
			None,
			OTHER,
			Line,
			Sphere,
			MobiusStrip,
			Plane,
			RectangularPlane,
			Cylinder,
			Torus,
			Klein,
			CylinderSClosed,
			CylinderSOpen,
			CuboidEdgeBased,
			CuboidVertexBased,
			Custom,
			REGULAR_CUBE,
			REGULAR_CUBE_WITH_CENTER,
			REGULAR_CUBE_WITH_FACE_DIAGONALS,
			REGULAR_CUBE_WITH_BOTTOM_CENTER,
			REGULAR_CUBE_WITH_BOTTOM_CENTER_WITHOUT_VERTICALS,
			REGULAR_CUBE_WITH_DIAGONALS,
			REGULAR_LLMOCTAHEDRON,
			REGULAR_LLMOCTAHEDRON_WITH_FACE_DIAGONALS,
			REGULAR_LLMOCTAHEDRON_WITH_VERTICAL_FACE_DIAGONALS,
			REGULAR_LLMOCTAHEDRON_WITH_VERTICAL_FACE_DIAGONALS_AND_CROSSES,
			REGULAR_LLMOCTAHEDRON_WITH_CONNECTED_VERTICES,
			REGULAR_LLMOCTAHEDRON_WITH_CROSSES,
			TETRAHEDRON,
		}
	}
}
