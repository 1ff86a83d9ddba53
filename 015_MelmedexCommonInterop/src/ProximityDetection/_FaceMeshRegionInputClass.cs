/*
 * Declares a creatable COM class for a face mesh region. Constructing it with new creates the
 * native object named by the Guid, and each member is an extern call that the runtime forwards to
 * it. A face reference id sits alongside node coordinates and four element kinds with three, six,
 * four and eight node indices. Each kind is handled through an Alloc call that takes a count, a
 * Num query, an Add call and a Get call. SizeConst on each array gives the node count of its kind.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.ProximityDetection
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("2E49939C-30DB-4CC5-B832-94FC9955B141")]
	[ClassInterface(ClassInterfaceType.None)]
	public class _FaceMeshRegionInputClass : IFaceMeshRegionInput
	{
		[DispId(1)]
		public virtual extern uint FaceReference
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}
		
		/// <summary>
		/// Each Alloc call takes only a count as U4, and the matching Num call returns a uint count
		/// of the same kind.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AllocNodeCoordinates([In][MarshalAs(UnmanagedType.U4)] uint iNumCoord);
		
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern uint NumNodeCoordinates();
		
		/// <summary>
		/// Coordinates take an explicit node index, while the element Add calls take only the array
		/// of node indices.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AddNodeCoordinate([In][MarshalAs(UnmanagedType.U4)] uint iNodeIndex, double x, double y, double z);
		
		/// <summary>
		/// The coordinate comes back through three out doubles rather than an array.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetNodeCoordinate([In][MarshalAs(UnmanagedType.U4)] uint iNodeIndex, out double x, out double y, out double z);
		
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AllocTri3Elements([In][MarshalAs(UnmanagedType.U4)] uint iNumElems);
		
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern uint NumTri3Elements();
		
		/// <summary>
		/// Marshalled with SizeConst 3, so each three-node triangle is passed as three node
		/// indices.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AddTri3Element([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3, ArraySubType = UnmanagedType.U4)] uint[] iElementIndexList);
		
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetTri3Element([In][MarshalAs(UnmanagedType.U4)] uint iElemIndex, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3, ArraySubType = UnmanagedType.U4)] uint[] iElementIndexList);
		
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AllocTri6Elements([In][MarshalAs(UnmanagedType.U4)] uint iNumElems);
		
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern uint NumTri6Elements();
		
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AddTri6Element([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 6, ArraySubType = UnmanagedType.U4)] uint[] iElementIndexList);
		
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetTri6Element([In][MarshalAs(UnmanagedType.U4)] uint iElemIndex, [MarshalAs(UnmanagedType.LPArray, SizeConst = 6, ArraySubType = UnmanagedType.U4)] uint[] iElementIndexList);
		
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AllocQuad4Elements([In][MarshalAs(UnmanagedType.U4)] uint iNumElems);
		
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern uint NumQuad4Elements();
		
		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AddQuad4Element([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 4, ArraySubType = UnmanagedType.U4)] uint[] iElementIndexList);
		
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetQuad4Element([In][MarshalAs(UnmanagedType.U4)] uint iElemIndex, [MarshalAs(UnmanagedType.LPArray, SizeConst = 4, ArraySubType = UnmanagedType.U4)] uint[] iElementIndexList);
		
		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AllocQuad8Elements([In][MarshalAs(UnmanagedType.U4)] uint iNumElems);
		
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern uint NumQuad8Elements();
		
		/// <summary>
		/// Marshalled with SizeConst 8, so all eight indices cross the boundary for each
		/// element.
		/// </summary>
		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AddQuad8Element([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 8, ArraySubType = UnmanagedType.U4)] uint[] iElementIndexList);
		
		/// <summary>
		/// Unlike the other getters, this one returns a new array instead of filling one from the
		/// caller, and it holds eight indices.
		/// </summary>
		[DispId(21)]
		[return: MarshalAs(UnmanagedType.LPArray, SizeConst = 8, ArraySubType = UnmanagedType.U4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern uint[] GetQuad8Element([In][MarshalAs(UnmanagedType.U4)] uint iElemIndex);
		
	}
}
