/*
 * Declares an IUnknown-only COM enumerator over ICMAttribute objects with Next, Skip, Reset and
 * Clone. Calls go only through the vtable in declaration order, so the DispId attributes take no
 * part in dispatch.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	#region "IWBCMEnumAttributes CoClass"

	[
	global::System.Runtime.InteropServices.ComImport(), 
	global::System.Runtime.InteropServices.Guid("7dbb9db1-df68-4107-858b-539501576505"), 
	global::System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
	]
	public interface IWBCMEnumAttributes
	{

		#region "Methods and Properties"

		/// <summary>
		/// PreserveSig is off, so a success code such as S_FALSE is discarded without an exception;
		/// pcFetched is then the only sign of how many attributes came back and of when the
		/// sequence has ended.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(1)]
		void Next([In()] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out ICMAttribute ppiAttribs, out uint pcFetched);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(2)]
		void Skip([In()] uint ulNum);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(3)]
		void Reset();

		/// <summary>
		/// The clone comes back through an out interface pointer wrapped as a separate runtime
		/// object.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(4)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IWBCMEnumAttributes ppEnumParams);

		#endregion

	}

	#endregion

}
