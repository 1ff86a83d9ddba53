/*
 * Wraps a COM load-event object. Its write-only Storage property passes an IUnknown pointer in.
 * OpenAnsMultiplatformStream takes a name as a BSTR and returns an IDispatch object. Both are
 * calls into the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
	[ComImport]
	[Guid("7921241d-6a0b-4a0f-8d76-0e05d63f5a24")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _WBLoadEventArgsClass : IWBLoadEventArgs
	{
		[DispId(1)]
		public virtual extern object Storage
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object OpenAnsMultiplatformStream([In][MarshalAs(UnmanagedType.BStr)] string bsName);
	}
}
