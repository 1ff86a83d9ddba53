/*
 * Declares the managed view of a dual COM interface, identified by its Guid, that exposes twelve
 * short, thirteen string and three bool read-only properties. A caller gets an object implementing
 * it from COM and reads the properties. The managed side has no implementation, so each getter
 * crosses into the component, which supplies the value. Results come back as a 16-bit integer, as
 * a BSTR converted to a managed string, or as a bool.
 */
namespace Melmedex.Common.Interop.WBUtils
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;


	/// <summary>
	/// InterfaceIsDual lets callers bind either through the vtable, where the order of these
	/// declarations fixes each slot, or through IDispatch by DispId, so reordering members or
	/// changing the Guid or a DispId breaks existing callers.
	/// </summary>
	[ComImport, Guid("dd7d3bf6-f227-4979-96fa-edf0ea3ff211"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ISystemInfo
	{
		[DispId(1)]
		short Family
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			get;
		}

		[DispId(2)]
		short Model
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			get;
		}

		[DispId(3)]
		short Stepping
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
			get;
		}

		[DispId(4)]
		short CpuBrand
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
			get;
		}

		[DispId(5)]
		short CpuCache
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
			get;
		}

		[DispId(6)]
		short FreeRam
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			get;
		}

		[DispId(7)]
		short TotalRam
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
			get;
		}

		/// <summary>
		/// The DispIds jump from 7 to 9 here and from 10 to 12 at OSBuild, so 8 and 11 have no
		/// member in this declaration. Leave the remaining numbers as they are rather than closing
		/// the gaps, since late-bound callers use them directly.
		/// </summary>
		[DispId(9)]
		short NumberOfProcessors
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
			get;
		}

		/// <summary>
		/// String getters return a BSTR, which the interop marshaler turns into a managed string
		/// and then frees, so the caller holds only the managed copy.
		/// </summary>
		[DispId(10)]
		string OperatingSystem
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
			get;
		}

		[DispId(12)]
		short OSBuild
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
			get;
		}

		[DispId(13)]
		string OSServicePack
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
			get;
		}

		[DispId(14)]
		short OSVersion
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
			get;
		}

		[DispId(15)]
		short CpuSpeed
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
			get;
		}

		[DispId(16)]
		string OSType
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
			get;
		}

		[DispId(17)]
		string InstallDir
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
			get;
		}

		[DispId(18)]
		string CommonDir
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
			get;
		}

		[DispId(19)]
		string FileSearchAndInfo
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
			get;
		}

		[DispId(20)]
		string BuildDate
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
			get;
		}

		[DispId(21)]
		string CompileDate
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
			get;
		}

		[DispId(22)]
		string SetupDate
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
			get;
		}

		[DispId(23)]
		string ServicePack
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
			get;
		}

		[DispId(24)]
		short BrandId
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
			get;
		}

		[DispId(25)]
		string CpuArchitecture
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
			get;
		}

		[DispId(26)]
		string CpuBrandStr
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
			get;
		}

		[DispId(27)]
		string CPUIdentifierStr
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
			get;
		}

		[DispId(28)]
		bool IsRunningWOW64
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(28)]
			get;
		}

		[DispId(29)]
		bool IsRunningx64
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
			get;
		}

		[DispId(30)]
		bool IsRunningED
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
			get;
		}
	}
}
