/*
 * Offers setters only, under the same four DispIds that IWBNodeLabelEditEventArgs reads, so a
 * holder of this interface can write TreeNode, Label, CancelEdit and TreeHelper into the native
 * object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
	[Guid("a83a1b68-72b7-4f6c-9f7e-c24981318956")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWBNodeLabelEditEventArgsIUO
	{
		/// <summary>
		/// Being IUnknown-only, calls go by vtable slot, so member order must stay as declared; the
		/// DispIds are not used for dispatch.
		/// </summary>
		[DispId(1)]
		IWBTreeNode TreeNode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(2)]
		string Label
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(3)]
		bool CancelEdit
		{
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
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}
	}
}
