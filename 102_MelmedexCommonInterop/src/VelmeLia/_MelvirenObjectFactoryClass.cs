/*
 * Declares a creatable COM factory with a single member. That member sends a BSTR string to the
 * native object and returns an IDispatch object, which callers must cast or call late-bound.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.VelmeLia
{
	[ComImport]
	[Guid("A7951CC1-6B5D-48a4-B6AE-60613A60031E")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _MelvirenObjectFactoryClass : IAnsObjectFactory
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object get_CreateObject([In][MarshalAs(UnmanagedType.BStr)] string progid);
	}
}
