/*
 * Declares the managed COM interop interfaces for a boundary-representation model: faceted
 * surfaces, lines, loops, planes, shells, spheres, oriented cells and their collections. The
 * IUnknown-based interfaces hand back geometry through out parameters and caller-supplied
 * fixed-size arrays. The dual "Auto" interfaces expose comparable data as read-only properties
 * that return XYZ or collection objects. Topology objects link to each other through properties: a
 * loop reaches its face, edges and edge uses, and a shell reaches its faces and body. Each
 * collection follows the automation pattern of a Count property, a default indexer at DispId 0 and
 * an enumerator at DispId -4.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	using System.Runtime;
	using System.Collections;

	/// <summary>
	/// IABrFacetedSurface
	/// </summary>
	[ComImport()]
	[Guid("48be34ce-0542-419d-8aa2-8ffcad23f879")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IABrFacetedSurface
	{
		/// <summary>
		/// Reports three sizes through out parameters without transferring any mesh data.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFacetedSurfInfo(
			[Out] out int numIndices,
			[Out] out int numVertices,
			[Out] out int numTopoIds);
		/// <summary>
		/// Its three count inputs mirror the three counts GetFacetedSurfInfo reports, so a caller
		/// obtains the sizes first and passes them here. Every data output is declared as a single
		/// by-reference value rather than an array.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFacetedSurfData(
			[In] int numIndices,
			[In] int numVertices,
			[In] int numTopos,
			[Out] out int pIndices,
			[Out] out double pVertices,
			[Out] out double pNormals,
			[Out] out uint pTopoIds,
			[Out] out int pNumTopoIds);
		/// <summary>
		/// Takes an int rather than bool, following the COM BOOL convention in which any nonzero
		/// value means true.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetProjectToUnderlyingGeometry([In] int bVal);
		/// <summary>
		/// Returns the flag in COM BOOL form, so test the result against zero rather than comparing
		/// it with 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetProjectToUnderlyingGeometry(
			[Out] out int pbVal);
		/// <summary>
		/// Takes a subdivision count and an angle in one call; the unit of dAngle is not fixed by
		/// this declaration.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SubdiviseLoops([In] int iNumSubdivision,
			[In] double dAngle);
	}

	/// <summary>
	/// IABrFacetedSurfaceAuto
	/// </summary>
	[ComImport, Guid("e98b8272-c7d6-4738-b761-37d23c91bbda")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrFacetedSurfaceAuto
	{
			/// <summary>
			/// The three counts are unsigned, unlike the signed ints that GetFacetedSurfInfo
			/// returns on the raw interface.
			/// </summary>
			[DispId(1)]
			uint NumberOfIndices { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]get; }
			[DispId(2)]
			uint NumberOfVertices { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]get; }
			[DispId(3)]
			uint NumberOfTopoIds { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]get; }
			/// <summary>
			/// Vertices and Normals are double collections while Indices and TopoIds are
			/// unsigned-integer collections, so flat coordinate data and index data arrive in
			/// different collection types.
			/// </summary>
			[DispId(4)]
			Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl Indices { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)]get; }
			[DispId(5)]
			Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl Vertices { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]get; }
			[DispId(6)]
			Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl Normals { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)]get; }
			[DispId(7)]
			Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl TopoIds { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.Interface)]get; }
	}
	/// <summary>
	/// IABrLegacy
	/// </summary>
	[ComImport()]
	[Guid("e2d8b522-1f1a-4a00-a314-9c4c167ba279")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IABrLegacy
	{
		/// <summary>
		/// Declared as a property with both a getter and a setter, so the value can be read and
		/// written through this interface.
		/// </summary>
		[DispId(1)]
		uint LegacyImp
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(1)]
			set;
		}
	}

	/// <summary>
	/// IABrLine
	/// </summary>
	[ComImport()]
	[Guid("0922b283-223c-439d-b267-7658e6974aa8")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IABrLine
	{
		/// <summary>
		/// Both arrays are marshaled with SizeConst 3 and [Out], so the caller must allocate at
		/// least three doubles each. Their contents are not sent to the callee, and three values
		/// come back in each.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetLineData(
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [Out] double[] pRootPt,
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [Out] double[] pDirVector);
	}

	/// <summary>
	/// IABrLineAuto
	/// </summary>
	[ComImport, Guid("ad85f724-3744-4db8-9016-001d55c4f6bf")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrLineAuto
	{
			/// <summary>
			/// Alongside Direction and StartPoint this dual interface also exposes EndPoint, which
			/// the raw GetLineData call does not return.
			/// </summary>
			[DispId(1)]
			Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Direction { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]get; }
			[DispId(2)]
			Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ StartPoint { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)]get; }
			[DispId(3)]
			Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ EndPoint { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]get; }
	}

	/// <summary>
	/// IABrLoop
	/// </summary>
	[ComImport, Guid("6fb680ea-9380-4281-879c-85f9792fe3f6")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrLoop
	{
			/// <summary>
			/// EdgeUses, Edges and OrientedEdges are three separate collection views over the
			/// loop's edges.
			/// </summary>
			[DispId(1)]
			IABrEdgeUseColl EdgeUses { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]get; }
			[DispId(2)]
			IABrEdgeColl Edges { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]get; }
			[DispId(3)]
			IABrFace Face { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]get; }
			/// <summary>
			/// COM BOOL value: nonzero means the loop is the outer boundary.
			/// </summary>
			[DispId(4)]
			int IsOuterLoop { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]get; }
			/// <summary>
			/// Returns an enum from the companion BRep types interop namespace rather than a plain
			/// integer.
			/// </summary>
			[DispId(5)]
			Melmedex.Common.Interop.MelmedexBRepTypes.eABrFrameClass Classification { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]get; }
			/// <summary>
			/// Returns an interface that may refer to a single vertex for the loop.
			/// </summary>
			[DispId(6)]
			IABrVertex DegenVertex { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)]get; }
			[DispId(7)]
			IABrOrientedCellColl OrientedEdges { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]get; }
			/// <summary>
			/// Returns a raw IntPtr that the interop layer does not wrap in a managed object, so
			/// interpreting or releasing it is up to the caller.
			/// </summary>
			[DispId(8)]
			IntPtr ReOrderEdgesInLoop();
	}

	/// <summary>
	/// IABrLoopColl
	/// </summary>
	[ComImport, Guid("74af6560-989a-4b21-8ed0-f8d47fb6e5a7")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrLoopColl : System.Collections.IEnumerable
	{
			/// <summary>
			/// Count is unsigned, and the indexer below also takes an unsigned index.
			/// </summary>
			[DispId(1)]
			uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]get; }
			/// <summary>
			/// DispId 0 makes this the default member, so late-bound clients can index the
			/// collection directly. The valid index base is defined by the implementation.
			/// </summary>
			[DispId(0)]
			IABrLoop this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)]get; }
			/// <summary>
			/// DispId -4 is the standard new-enum id. The custom marshaler turns the COM
			/// IEnumVARIANT into a .NET IEnumerator, so a foreach over the collection works.
			/// </summary>
			[DispId(-4)]
			[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
			[MethodImpl(MethodImplOptions.InternalCall)]
			new System.Collections.IEnumerator GetEnumerator();
	}

	/// <summary>
	/// IABrOrientedCell
	/// </summary>
	[ComImport, Guid("70957790-84c9-4e13-be8b-4bd0aafe85c1")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrOrientedCell
	{
			/// <summary>
			/// The cell is held as an IDispatch object, so callers must cast it to the concrete
			/// topology interface they expect.
			/// </summary>
			[DispId(1)]
			object Cell { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.IDispatch)]get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.IDispatch)]set; }
			/// <summary>
			/// Sense is a readable and writable unsigned value that pairs an orientation with the
			/// cell above.
			/// </summary>
			[DispId(2)]
			uint Sense { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In]set; }
	}
	/// <summary>
	/// IABrOrientedCellColl
	/// </summary>
	[ComImport, Guid("9aa34e41-6aab-47b6-952a-f6df4d9745a3")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrOrientedCellColl : System.Collections.IEnumerable
	{
			[DispId(1)]
			uint Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]get; }
			[DispId(0)]
			IABrOrientedCell this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)]get; }
			/// <summary>
			/// Uses the same enumerator bridging as the other collections, letting foreach walk the
			/// oriented cells.
			/// </summary>
			[MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
			[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
			new System.Collections.IEnumerator GetEnumerator();
			/// <summary>
			/// This is the only collection interface here with a member to add items; it takes an
			/// already-built oriented cell.
			/// </summary>
			[DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
			void AddCell([MarshalAs(UnmanagedType.Interface)] IABrOrientedCell piCell);
	}

	/// <summary>
	/// IABrOrphanGeometry
	/// </summary>
	[Guid("0ae5cc9c-bffb-4105-91e6-64790a2c31bc")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrOrphanGeometry
	{
		/// <summary>
		/// Marked EditorBrowsable Never, so IntelliSense hides it even though it stays callable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		void Load();
	}

	/// <summary>
	/// IABrPlane
	/// </summary>
	[ComImport()]
	[Guid("949e2045-aed2-4075-bebc-e3348b2c33bb")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IABrPlane
	{
		/// <summary>
		/// Follows the same fixed-size [Out] convention as GetLineData: two caller-allocated arrays
		/// of at least three doubles each.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPlaneData(
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [Out] double[] pRootPoint,
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [Out] double[] pNormalVector);
		/// <summary>
		/// Returns a full frame, an origin and three axes, each in its own caller-allocated array
		/// of at least three doubles.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPlaneData2(
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [Out] double[] pOrigin,
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [Out] double[] XAxis,
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [Out] double[] YAxis,
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [Out] double[] ZAxis);
	}

	/// <summary>
	/// IABrPlaneAuto
	/// </summary>
	[ComImport, Guid("e4ca6c8f-4952-4286-8256-5fb0067a317f")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrPlaneAuto
	{
			/// <summary>
			/// Exposes only Root and Normal, matching GetPlaneData but not the axes that
			/// GetPlaneData2 returns.
			/// </summary>
			[DispId(1)]
			Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Root { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]get; }
			[DispId(2)]
			Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Normal { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]get; }
	}

	/// <summary>
	/// IABrShell
	/// </summary>
	[ComImport, Guid("766e3bff-d931-4114-862f-dbc11f424bd7")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrShell
	{
			/// <summary>
			/// Faces, Edges and OrientedFaces give different views of the shell's topology; Body
			/// leads back to the owning surface body.
			/// </summary>
			[DispId(1)]
			IABrFaceColl Faces { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)]get; }
			[DispId(2)]
			IABrEdgeColl Edges { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]get; }
			[DispId(3)]
			IABrSurfaceBody Body { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]get; }
			/// <summary>
			/// IsClosed and IsVoid are COM BOOL ints, where any nonzero value means true.
			/// </summary>
			[DispId(4)]
			int IsClosed { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]get; }
			[DispId(5)]
			int IsVoid { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]get; }
			/// <summary>
			/// A plain double computed by the implementation.
			/// </summary>
			[DispId(6)]
			double Volume { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]get; }
			/// <summary>
			/// Returns the shell's face use as an interface reference.
			/// </summary>
			[DispId(7)]
			IABrFaceUse Use { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.Interface)]get; }
			[DispId(8)]
			IABrOrientedCellColl OrientedFaces { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)]get; }
	}

	/// <summary>
	/// IABrShellColl
	/// </summary>
	[ComImport, Guid("9f4b0606-2543-47b9-8b60-ab5e3ba71ee5")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrShellColl : System.Collections.IEnumerable
	{
			/// <summary>
			/// Same collection pattern as the loop collection: unsigned Count, default indexer and
			/// bridged enumerator.
			/// </summary>
			[DispId(1)]
			uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]get; }
			[DispId(0)]
			IABrShell this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)]get; }
			[DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
			new System.Collections.IEnumerator GetEnumerator();
	}

	/// <summary>
	/// IABrSphere
	/// </summary>
	[ComImport()]
	[Guid("2736f97d-c53e-4675-b1f2-7dc041ef68f7")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IABrSphere
	{
		/// <summary>
		/// The center comes back in a caller-allocated array of at least three doubles, and the
		/// radius as a single out value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetSphereData(
			[MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [Out] double[] pCenterPoint,
			[Out] out double pRadius);
	}

	/// <summary>
	/// IABrSphereAuto
	/// </summary>
	[ComImport, Guid("e2507d33-c3bc-4871-a342-037e21b4c31d")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrSphereAuto
	{
			/// <summary>
			/// Dual-interface counterpart to GetSphereData, returning the center as an XYZ object
			/// instead of a filled array.
			/// </summary>
			[DispId(1)]
			Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Center { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)]get; }
			[DispId(2)]
			double Radius { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]get; }
	}
}
