/*
 * Declares the COM contract for reading one face zonelet's mesh data, plus the enum and plain
 * structs that carry inputs and id arrays to the native mesh engine. Each IFaceZonelet getter
 * takes a shared array by ref rather than returning it, so the native side may replace the
 * caller's reference. The Use* fields in the input structs are declared as short rather than bool,
 * so each takes two bytes in the marshalled layout, where a bool would marshal as a four-byte
 * value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AnsSharedArrays;

namespace Melmedex.Common.Interop.WBPrimeMesh
{
	/// <summary>
	/// The runtime passes this IID to QueryInterface, so it must match the native interface.
	/// Because the interface is IUnknown-based, calls dispatch by vtable slot, and the declared
	/// method order must match the native order.
	/// </summary>
	[Guid("CC6B5A6C-814B-43FB-AEF9-DBB96E2D3C46")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IFaceZonelet
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getVertices([MarshalAs(UnmanagedType.Interface)] ref ISharedFloatArray vertices);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getTriIndices([MarshalAs(UnmanagedType.Interface)] ref ISharedIntArray triIndices);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNormals([MarshalAs(UnmanagedType.Interface)] ref ISharedFloatArray normals);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getLineIndices([MarshalAs(UnmanagedType.Interface)] ref ISharedIntArray lineIndices);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getMeshStatus(ref EMMeshStatus meshStatus);
	}
	/// <summary>
	/// Values start at 1, and the later members take 2 through 5 by implicit increment, so zero is
	/// not a named member.
	/// </summary>
	public enum IMZoneletType
	{
		ZoneletTypeGeomFace = 1,
		ZoneletTypeMeshFace,
		ZoneletTypeGeomEdge,
		ZoneletTypeNode,
		ZoneletTypeMeshEdge
	}
	public struct IM_ConnectInput
	{
		public double _ConnectionTol;

		public double _ConstantSize;

		public int _EdgeMergeControl;

		public double _CoplanarAngleTol;

		public short _UsePerformIntersection;

		public short _UseSplitFacesOnConnect;
	}
	public struct IM_MeshInput
	{
		public double _ConstantSize;

		public int _MeshType;

		public double _GrowthRate;

		public short _UseCurvature;

		public double _CurvatureMinSize;

		public double _CurvatureAngle;

		public short _UseProximity;

		public double _ProximityMinSize;

		public int _ProximityNumCells;

		public int _ProximitySources;

		public double _MinSize;
	}
	public struct IM_RepairTopologyInput
	{
		public short _UseSharpAngle;

		public short _UsePinchFaces;

		public short _UseRemoveThinFaces;

		public double _ThinFaceWidth;

		public double _SharpAngle;

		public double _PinchFacesTol;

		public double _FeatureAngle;
	}
	public struct IM_SplitEdgeInput
	{
		public int _NumDivisions;

		public int _SplitEdgeOption;

		/// <summary>
		/// ByValArray with SizeConst 3 marshals the coordinates as three floats inline in the
		/// struct rather than as a pointer.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		public float[] _Coordinates;
	}
	public struct IM_SplitFaceInput
	{
		public SplitFaceMethod _SplitFaceOption;
	}
	/// <summary>
	/// The three field types match the three array parameters of getZoneletInfoBatch and the
	/// outputs of GetAffectedList.
	/// </summary>
	public struct IM_ZoneletArrays
	{
		[MarshalAs(UnmanagedType.Interface)]
		public ISharedIntArray _PartIds;

		[MarshalAs(UnmanagedType.Interface)]
		public ISharedIntArray _ZoneletIds;

		[MarshalAs(UnmanagedType.Interface)]
		public ISharedIntArray _ZoneletTypes;
	}
}
