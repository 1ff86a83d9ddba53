/*
 * Describes a native label-edit event as a dual COM interface, reachable both by vtable slot in
 * declared order and by DispId. Managed code reads the tree node, label and tree helper.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
	[Guid("94a4bbca-3b7f-4d2d-979b-73ce2573f25c")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBNodeLabelEditEventArgs
	{
		[DispId(1)]
		IWBTreeNode TreeNode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(2)]
		string Label
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// CancelEdit is the only member with a setter, so it is the one value managed code can
		/// pass back into the native event object.
		/// </summary>
		[DispId(3)]
		bool CancelEdit
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			set;
		}

		[DispId(4)]
		IWBTreeHelper TreeHelper
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
