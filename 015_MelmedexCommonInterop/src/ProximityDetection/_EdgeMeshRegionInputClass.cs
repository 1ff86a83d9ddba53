/*
 * Declares a creatable COM class for an edge mesh region. Constructing it with new creates the
 * native object named by the Guid, and every member is an extern call that the runtime forwards to
 * that object. An edge reference id is stored alongside node coordinates and two-node and
 * three-node line elements. Each kind follows the same pattern: an Alloc call that takes a count,
 * a Num query, an Add call and a Get call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.ProximityDetection
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("4605E96E-5E84-4E24-A18C-920E2218361C")]
	[ClassInterface(ClassInterfaceType.None)]
	public class _EdgeMeshRegionInputClass : IEdgeMeshRegionInput
	{
		[DispId(1)]
		public virtual extern uint EdgeReference
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}
		
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AllocNodeCoordinates([In][MarshalAs(UnmanagedType.U4)] uint iNumCoord);
		
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern uint NumNodeCoordinates();
		
		/// <summary>
		/// Coordinates take an explicit node index, while AddLine2Element and AddLine3Element take
		/// only the array of node indices.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AddNodeCoordinate([In][MarshalAs(UnmanagedType.U4)] uint iNodeIndex, double x, double y, double z);
		
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetNodeCoordinate([In][MarshalAs(UnmanagedType.U4)] uint iNodeIndex, out double x, out double y, out double z);
		
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AllocLine2Elements([In][MarshalAs(UnmanagedType.U4)] uint iNumElems);
		
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern uint NumLine2Elements();
		
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AddLine2Element([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 2, ArraySubType = UnmanagedType.U4)] uint[] iElementIndexList);
		
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetLine2Element([In][MarshalAs(UnmanagedType.U4)] uint iElemIndex, [MarshalAs(UnmanagedType.LPArray, SizeConst = 2, ArraySubType = UnmanagedType.U4)] uint[] iElementIndexList);
		
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AllocLine3Elements([In][MarshalAs(UnmanagedType.U4)] uint iNumElems);
		
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern uint NumLine3Elements();
		
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AddLine3Element([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3, ArraySubType = UnmanagedType.U4)] uint[] iElementIndexList);
		
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetLine3Element([In][MarshalAs(UnmanagedType.U4)] uint iElemIndex, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3, ArraySubType = UnmanagedType.U4)] uint[] iElementIndexList);
		
	}
}
