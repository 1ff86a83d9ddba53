/*
 * Declares a dual COM interface whose read-write properties hold a file name, file type, import
 * options and unit string as BSTRs, an int UsePersistence value, and a raw pointer named
 * RegionCatalog. Each property's getter and setter share one DispId, and every setter takes its
 * value in-only. The runtime passes the pointer's bits through untouched, so what it addresses is
 * owned and released outside this interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	#region "IRegionCatalogData CoClass"

	/// <summary>
	/// Guid parsing ignores case, so this lowercase IID string works the same as an uppercase one.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport(), global::System.Runtime.InteropServices.Guid("b9249f99-374d-491a-abac-3bfe50834d17"), global::System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IRegionCatalogData
	{

		#region "Methods and Properties"

		/// <summary>
		/// Attribute order inside the accessor brackets has no effect, so listing DispId before
		/// MethodImpl means the same as the reverse order used in other files.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1)]
		string FileName
		{
			// The returned BSTR is converted to a managed string and freed by the marshaler; the
			// setter below sends the assigned string as a BSTR.
			[global::System.Runtime.InteropServices.DispId(1)]
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			get;
			[global::System.Runtime.InteropServices.DispId(1)]
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In(), global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(2)]
		string FileType
		{
			[global::System.Runtime.InteropServices.DispId(2)]
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			get;
			[global::System.Runtime.InteropServices.DispId(2)]
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In(), global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(3)]
		string ImportOptions
		{
			[global::System.Runtime.InteropServices.DispId(3)]
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			get;
			[global::System.Runtime.InteropServices.DispId(3)]
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In(), global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// IntPtr crosses as a pointer-sized integer with no marshaling: the runtime neither
		/// reference-counts nor frees what it addresses, and a value read back is meaningful only
		/// in the address space that produced it.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(4)]
		IntPtr RegionCatalog
		{
			[global::System.Runtime.InteropServices.DispId(4)]
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(4)]
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In()]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(5)]
		string UnitString
		{
			[global::System.Runtime.InteropServices.DispId(5)]
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			get;
			[global::System.Runtime.InteropServices.DispId(5)]
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In(), global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// A plain 32-bit int, not marshaled as a bool, so any integer can be written; which values
		/// the native side accepts is not fixed by this declaration.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(6)]
		int UsePersistence
		{
			[global::System.Runtime.InteropServices.DispId(6)]
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(6)]
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In()]
			set;
		}

		#endregion

	}

	#endregion

}
