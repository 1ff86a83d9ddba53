/*
 * Declares managed views of three native maps, uint-to-uint, uint-to-WString and WString-to-uint,
 * each paired with an iterator interface. They follow the same pattern as the other map
 * interfaces: Add inserts, Find, Begin and End yield iterators that move with Increment and are
 * compared with IsEqual. ReverseMapping returns a MelvirenBoostWrapperCOM multimap with key and
 * value types swapped. Every string crosses as a BSTR, so on the managed side the WString
 * interfaces use the same string type as the String ones and differ only in IID.
 */
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Melmedex.Common.Interop.AnsBoostWrapperCOM
{
	/// <summary>
	/// The Guid must match the native IID. Members map to vtable slots after the IUnknown methods
	/// in the order written.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("8f330a1f-58ea-4914-a6ea-3ff1b313d547")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public  interface IAnsBoostUnMapUIntToUIntCOM
	{
		/// <summary>
		/// Both key and value are plain uint, so no marshaling beyond two 32-bit integers takes
		/// place.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void Add ([System.Runtime.InteropServices.In] uint key, 
			[System.Runtime.InteropServices.In] uint _value);
		/// <summary>
		/// Returns an iterator rather than the mapped uint; the value is read from its Value
		/// property.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		[return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		 IAnsBoostUnMapUIntToUIntItrCOM Find  ([System.Runtime.InteropServices.In] uint key);

		 /// <summary>
		 /// Getters count as vtable slots just like methods. If Begin and End were declared in the
		 /// other order, each managed property would call the other native getter.
		 /// </summary>
		 IAnsBoostUnMapUIntToUIntItrCOM Begin{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
		 IAnsBoostUnMapUIntToUIntItrCOM End{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
		 /// <summary>
		 /// The reverse is a uint-to-uint multimap, because two keys may share one value.
		 /// </summary>
		 global::Melmedex.Common.Interop.MelvirenBoostWrapperCOM.IMelvirenBoostUnMultiMapUIntToUIntCOM ReverseMapping{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
	}
	/// <summary>
	/// Iterator for the uint-to-uint map. Key and Value are both plain uint, so reading them
	/// converts nothing.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("604eaa8f-8684-47be-8688-d88e1b4ed3d3")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public  interface IAnsBoostUnMapUIntToUIntItrCOM
	{
		 uint Key{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)] get;}
		 uint Value{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)] get;}
		/// <summary>
		/// Returns nothing, so it moves this iterator object itself.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void Increment ();
		/// <summary>
		/// The int result is tested against zero. Only iterators of this interface type are
		/// accepted.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 int	IsEqual (
			[System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)][System.Runtime.InteropServices.In] IAnsBoostUnMapUIntToUIntItrCOM mapItr);
	}
	/// <summary>
	/// Map with uint keys and WString values. From C#, its signatures match
	/// IAnsBoostUnMapUIntToStringCOM, but its IID and reverse type differ.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("2a97cca7-f697-48ea-a1bb-a3cdaff64629")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public  interface IAnsBoostUnMapUIntToWStringCOM
	{
		/// <summary>
		/// The value is marshaled as a BSTR, the same as in IAnsBoostUnMapUIntToStringCOM.Add.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void Add ([System.Runtime.InteropServices.In] uint key, 
			[System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)][System.Runtime.InteropServices.In] string _value);
		/// <summary>
		/// The key passes as a plain uint. The string is reached through the returned iterator's
		/// Value property.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		[return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		 IAnsBoostUnMapUIntToWStringItrCOM Find  ([System.Runtime.InteropServices.In] uint key);

		 /// <summary>
		 /// Begin and End each occupy a slot, in this order.
		 /// </summary>
		 IAnsBoostUnMapUIntToWStringItrCOM Begin{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
		
		 IAnsBoostUnMapUIntToWStringItrCOM End{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
		 /// <summary>
		 /// The reverse swaps key and value types, giving a WString-to-uint multimap.
		 /// </summary>
		 global::Melmedex.Common.Interop.MelvirenBoostWrapperCOM.IMelvirenBoostUnMultiMapWStringToUIntCOM ReverseMapping{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
	}
	/// <summary>
	/// Iterator for the uint-to-WString map, with its own IID, so it does not stand in for the
	/// uint-to-string iterator.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("27cb2ae6-a02e-4380-b02a-b4ea24fda203")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public  interface IAnsBoostUnMapUIntToWStringItrCOM
	{	 uint Key{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)] get;}
		 /// <summary>
		 /// The returned BSTR is copied into a managed string.
		 /// </summary>
		 string Value{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;}
		
		/// <summary>
		/// Returns nothing, so it advances this iterator object itself.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void Increment ();
		/// <summary>
		/// The int result is tested against zero; the argument must be of this same iterator type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 int	IsEqual (
			[System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)][System.Runtime.InteropServices.In] IAnsBoostUnMapUIntToWStringItrCOM mapItr);
	}
	/// <summary>
	/// Map with WString keys and uint values, the inverse shape of IAnsBoostUnMapUIntToWStringCOM.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("d88c0254-1149-41d3-a637-10a2bece85af")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public  interface IAnsBoostUnMapWStringToUIntCOM
	{
		/// <summary>
		/// The key is marshaled as a BSTR and the value as a plain uint.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void Add (
			[System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)][System.Runtime.InteropServices.In] string key, 
			[System.Runtime.InteropServices.In] uint _value);
		/// <summary>
		/// The key is marshaled as a BSTR for the lookup. The uint is then read from the returned
		/// iterator's Value property.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		[return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		 IAnsBoostUnMapWStringToUIntItrCOM Find  (
			[System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)][System.Runtime.InteropServices.In] string key);

		 /// <summary>
		 /// Begin precedes End, and both slots are fixed by this order.
		 /// </summary>
		 IAnsBoostUnMapWStringToUIntItrCOM Begin{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
		 IAnsBoostUnMapWStringToUIntItrCOM End{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
		 /// <summary>
		 /// The reverse swaps types, giving a uint-to-WString multimap, since several string keys
		 /// may share one uint.
		 /// </summary>
		 global::Melmedex.Common.Interop.MelvirenBoostWrapperCOM.IMelvirenBoostUnMultiMapUIntToWStringCOM ReverseMapping{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
	}

	/// <summary>
	/// Iterator for the WString-to-uint map, with Key, Value, Increment, IsEqual slots in that
	/// order.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("1afc205d-d2fa-4f74-8413-c165fdc07947")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public  interface IAnsBoostUnMapWStringToUIntItrCOM
	{
		 /// <summary>
		 /// The key comes back as a BSTR converted to a managed string.
		 /// </summary>
		 string Key{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;}
		 uint Value{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)] get;}
		
		/// <summary>
		/// Returns nothing, so it moves this iterator object itself.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void Increment ();
		/// <summary>
		/// The int result is tested against zero. Only iterators of this interface type are
		/// accepted.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 int	IsEqual (
			[System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)][System.Runtime.InteropServices.In] IAnsBoostUnMapWStringToUIntItrCOM mapItr);
	}
}
