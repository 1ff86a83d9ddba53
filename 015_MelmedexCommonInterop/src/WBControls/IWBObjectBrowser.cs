/*
 * Exposes a native object browser as a dual COM interface. It holds one or more COM objects,
 * counted by ObjectCount, and lists properties by integer index, counted by PropCount, with a
 * name, display name and group name for each. Other members take a property name and give its
 * value, type, range, increment, parameter list, edit and validity flags, default directory and
 * file filter. Parameterized properties appear as get_/set_ method pairs sharing one DispId,
 * because C# cannot declare named indexed properties.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
	[Guid("5814a125-e1d8-4088-8621-8a5f5af7e41c")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IWBObjectBrowser
	{
		[DispId(1)]
		int PropCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		/// <summary>
		/// Returns the browsed object at index as an IDispatch pointer; callers may omit index,
		/// which then defaults to 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object get_Object([In][Optional][DefaultParameterValue(0)] int index);

		/// <summary>
		/// Put half of the DispId 2 property: passes newVal, marshaled as IDispatch, for the given
		/// index, which also defaults to 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void set_Object([In][Optional][DefaultParameterValue(0)] int index, [MarshalAs(UnmanagedType.IDispatch)][In] object newVal);

		/// <summary>
		/// Maps an index, counted by PropCount, to a property name; the members from get_PropValue
		/// onward take a name string rather than an index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_PropName(int index);

		/// <summary>
		/// Values travel as VARIANTs (UnmanagedType.Struct), so the managed object can be any boxed
		/// primitive, a string or null, depending on the property; set_PropValue below is the put
		/// half under the same DispId 4.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_PropValue([MarshalAs(UnmanagedType.BStr)] string bsName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void set_PropValue([MarshalAs(UnmanagedType.BStr)] string bsName, [MarshalAs(UnmanagedType.Struct)][In] object newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		int get_PropType([MarshalAs(UnmanagedType.BStr)] string bsName);

		/// <summary>
		/// Both get_PropParamString and get_PropParamValue take an unsigned index into the list
		/// whose size get_PropParamCount reports for the same property name.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_PropParamString([MarshalAs(UnmanagedType.BStr)] string bsPropName, uint index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		uint get_PropParamValue([MarshalAs(UnmanagedType.BStr)] string bsPropName, uint index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		int get_PropParamCount([MarshalAs(UnmanagedType.BStr)] string bsPropName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_PropRangeMin([MarshalAs(UnmanagedType.BStr)] string bsName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_PropRangeMax([MarshalAs(UnmanagedType.BStr)] string bsName);

		/// <summary>
		/// Also returns a VARIANT, like get_PropValue, but under its own DispId 11.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_PropValueWithoutUnits([In][MarshalAs(UnmanagedType.BStr)] string bsName);

		/// <summary>
		/// Boolean returns in COM interfaces marshal as VARIANT_BOOL by default, which is why no
		/// MarshalAs is given here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		bool get_AllowEdit([In][MarshalAs(UnmanagedType.BStr)] string bsName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		bool get_Valid([In][MarshalAs(UnmanagedType.BStr)] string bsName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_Increment([In][MarshalAs(UnmanagedType.BStr)] string bsPropName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		bool get_Checkable([In][MarshalAs(UnmanagedType.BStr)] string bsPropName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		uint get_DispId([In][MarshalAs(UnmanagedType.BStr)] string bsName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		void Clear();

		[DispId(18)]
		int ObjectCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_PropDisplayName(int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_PropGroupName(int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		uint get_PropertyType([MarshalAs(UnmanagedType.BStr)] string bsName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_DefaultDirectory([In][MarshalAs(UnmanagedType.BStr)] string bsName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_FileFilter([In][MarshalAs(UnmanagedType.BStr)] string bsName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		bool get_Lazy([In][MarshalAs(UnmanagedType.BStr)] string bsName);
	}
}
