/*
 * Declares an IUnknown-only interface for one file entry. String results come back through BSTR
 * out parameters, attributes are stored and read by string key as VARIANT values, and the entry
 * can be set from a full path.
 */
namespace Melmedex.Common.Interop.WBUtils
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;


	[ComImport, Guid("f6a07c31-32b4-4fd0-bb1e-f79a0293aa26"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWBFileItem
	{
		/// <summary>
		/// Each out string is a BSTR that the marshaler converts and frees, and a failing HRESULT
		/// from any method here raises an exception instead of returning a code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Name([MarshalAs(UnmanagedType.BStr)] out string pbsFileName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void FullPath([MarshalAs(UnmanagedType.BStr)] out string pbsFullPath);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object Attribute([In, MarshalAs(UnmanagedType.BStr)] string bsKey);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddAttribute([In, MarshalAs(UnmanagedType.BStr)] string bsKey, [In, MarshalAs(UnmanagedType.Struct)] object vAttrib);

		/// <summary>
		/// The bool is the method's return value, and the underlying HRESULT stays hidden unless it
		/// signals failure.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool CompareToPath([In, MarshalAs(UnmanagedType.BStr)] string bsOtherName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void FullFolder([MarshalAs(UnmanagedType.BStr)] out string pbsFullFolder);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RelativePath([MarshalAs(UnmanagedType.BStr)] out string pbsRelativePath);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void AbsoluteFolder([MarshalAs(UnmanagedType.BStr)] out string pbsAbsoluteFolder);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void initByFullPath([In, MarshalAs(UnmanagedType.BStr)] string bsFullPath);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void recordStamp();
	}
}
