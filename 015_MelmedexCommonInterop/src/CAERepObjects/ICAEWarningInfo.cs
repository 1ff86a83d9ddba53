/*
 * Describes, for COM interop through the vtable, a native object whose one member returns a log as
 * a single BSTR, marshaled to a managed string.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
	using System.Runtime;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

#pragma warning disable 1591
	[ComImport]
	[Guid("1fa7119b-3a23-403d-bfd1-5b9607237ddb")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAEWarningInfo
	{
		#region Methods

		[DispId(1)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string getWarningLog();

		#endregion
	}
#pragma warning restore 1591
}
