/*
 * Declares a dual COM interface that exposes Load, which takes an XML file name, alongside getters
 * for int, short and string values, and any dependency between Load and the getters lies inside
 * the component.
 */
namespace Melmedex.Common.Interop.WBUtils
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;


	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("38f6843e-6b8e-4726-a8f9-4926fd044485")]
	public interface IWBControlPanel
	{
		/// <summary>
		/// Unlike the properties, this member takes a short argument, so it is declared as a
		/// method, as are the other two that take a short. Early-bound calls use its vtable slot,
		/// and late-bound calls use DispId 1, 5 or 11.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		int get_ContactInfo([In] short contactType);

		[DispId(2)]
		int VolumeControlInfo
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			get;
		}

		[DispId(3)]
		int SurfaceInfo
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
			get;
		}

		[DispId(4)]
		int LineInfo
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		int get_ResultInfo([In] short resultType);

		[DispId(6)]
		short NumberOfDefaultLoopsInfo
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			get;
		}

		[DispId(7)]
		int ResultTypeToConvergerInfo
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
			get;
		}

		[DispId(8)]
		short AlertValueInfo
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
			get;
		}

		[DispId(9)]
		short LevelOfAlertInfo
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
		void Load([In, MarshalAs(UnmanagedType.BStr)] string bstrXMLFileName);

		/// <summary>
		/// The result is a BSTR converted to a managed string. The index is a short, so only values
		/// up to 32767 can be passed.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
		string get_MaterialInfo([In] short materialIndex);

		[DispId(12)]
		int NumberOfMaterials
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
			get;
		}
	}
}
