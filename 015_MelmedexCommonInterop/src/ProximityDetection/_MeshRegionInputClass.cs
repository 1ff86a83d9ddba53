/*
 * Declares a creatable COM class for a whole mesh region. Constructing it with new creates the
 * native object named by the Guid, and each member is an extern call that the runtime forwards to
 * it. It holds region, persistent and configuration ids, a transform and a pre-allocation size. It
 * also collects child face and edge region inputs, each kind through New, Num, Add and Get calls,
 * so face and edge inputs such as the classes of this namespace are attached here.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.ProximityDetection
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("F33C2AB5-FB8B-4AC5-879F-A13AB54E4BA2")]
	[ClassInterface(ClassInterfaceType.None)]
	public class _MeshRegionInputClass : IMeshRegionInput
	{
		[DispId(1)]
		public virtual extern uint RegionReference
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}
		
		[DispId(2)]
		public virtual extern uint PersistentReference
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}
		
		[DispId(3)]
		public virtual extern uint ConfigurationId
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}
		
		/// <summary>
		/// The transform is marshalled as a COM interface pointer in both directions, and the
		/// setter marks the value as In only.
		/// </summary>
		[DispId(4)]
		public virtual extern IAnsTransform AnsTransform
		{
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}
		
		[DispId(5)]
		public virtual extern uint PreAllocationSize
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}
		
		/// <summary>
		/// Returns a new child face input as an interface. AddFaceMeshRegionInput is a separate
		/// call, so whether creating an input also attaches it is up to the native object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern IFaceMeshRegionInput NewFaceMeshRegionInput();
		
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern uint NumFaceMeshRegionInput();
		
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AddFaceMeshRegionInput([In][MarshalAs(UnmanagedType.Interface)] IFaceMeshRegionInput iFaceRegInput);
		
		/// <summary>
		/// Takes a uint index, used alongside the uint count from NumFaceMeshRegionInput.
		/// </summary>
		[DispId(9)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern IFaceMeshRegionInput GetFaceMeshRegionInput([In][MarshalAs(UnmanagedType.U4)] uint iFaceIndex);
		
		/// <summary>
		/// Edge children mirror the face children, with their own New, Num, Add and Get calls and a
		/// separate count.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern IEdgeMeshRegionInput NewEdgeMeshRegionInput();
		
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern uint NumEdgeMeshRegionInput();
		
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AddEdgeMeshRegionInput([In][MarshalAs(UnmanagedType.Interface)] IEdgeMeshRegionInput iFaceRegInput);
		
		/// <summary>
		/// Takes a uint index, used alongside the uint count from NumEdgeMeshRegionInput.
		/// </summary>
		[DispId(13)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern IEdgeMeshRegionInput GetEdgeMeshRegionInput([In][MarshalAs(UnmanagedType.U4)] uint iEdgeIndex);
		
	}
}
