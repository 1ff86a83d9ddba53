/*
 * Declares the dual COM interface of a native helper. After it is given a part manager, it looks
 * up the adjacent faces of a reference id and groups weld controls whose geometry intersects
 * within a float tolerance. The DispIds skip 3, 4, 8 and 9, and the order of the members sets the
 * vtable slots, so both must stay as declared.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.ProximityDetection
{
	[ComImport]
	[Guid("86b1bb3c-90e5-473e-b23a-82f221334ba2")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWeldDetectionHelper
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetPartManager([In][MarshalAs(UnmanagedType.U4)] uint iAssemblyId, [In][MarshalAs(UnmanagedType.IDispatch)] object iPartManger);
		
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Clear();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void InitializeFaceLookup();
		
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsUINTColl SmartLookupAdjFaces([In][MarshalAs(UnmanagedType.U4)] uint iRefId,[MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl pAdjFaces);
		
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsUINTColl LookupAdjFacesByTol([In][MarshalAs(UnmanagedType.U4)] uint iRefId, [In][MarshalAs(UnmanagedType.R4)] float iTolerance, [MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl pAdjFaces);
		
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void InitializeWeldForIntersection([In][MarshalAs(UnmanagedType.U4)] uint iWeldCtrlId, [In][MarshalAs(UnmanagedType.U4)] uint iRefId);
		
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void InitializeWeldListForIntersection([In][MarshalAs(UnmanagedType.U4)] uint iWeldCtrlId, [In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pRefIdList);
		
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		uint DetectWeldIntersection([In][MarshalAs(UnmanagedType.R4)] float iTolerance);
		
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsUINTColl GetIntersectingWeldGroup([In][MarshalAs(UnmanagedType.U4)] uint iGrpIdx);
		
	}
}
