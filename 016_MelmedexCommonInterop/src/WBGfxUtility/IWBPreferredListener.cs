/*
 * Declares a single-method COM interface that, given a button, a position and modifiers, hands
 * back an integer answer and an IDispatch object through out parameters.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGfxUtility
{
	[ComImport]
	[Guid("8b476520-c6d9-498b-bb6b-a9de6e6740bc")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWBPreferredListener
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void WantExclusiveCall([In] int whichButton, [In] short x, [In] short y, [In] int keyModifiers, out int answer, [MarshalAs(UnmanagedType.IDispatch)] out object pDispImpl);
	}
}
