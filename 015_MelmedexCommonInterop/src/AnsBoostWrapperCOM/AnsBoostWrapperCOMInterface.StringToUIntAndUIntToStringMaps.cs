/*
 * Declares managed views of two native COM maps, string-to-uint and uint-to-string, each with an
 * iterator interface. A caller fills a map with Add, takes iterators from Find, Begin and End,
 * steps with Increment and compares positions with IsEqual, because the iterators have no end test
 * of their own. Strings cross as BSTRs. Each map's ReverseMapping returns a multimap with key and
 * value types swapped, since distinct keys may share one value. Every member is a
 * runtime-implemented COM call bound to a vtable slot by declaration order.
 */
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Melmedex.Common.Interop.AnsBoostWrapperCOM
{
	/// <summary>
	/// The Guid is the IID the runtime queries for. Every member below, property getters included,
	/// takes a vtable slot in declaration order, so reordering them misroutes every later call.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("f6e932cb-a38e-4cf0-88de-195430af1b99")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public  interface IAnsBoostUnMapStringToUIntCOM
	{
		/// <summary>
		/// The key is marshaled to a BSTR for the call; the value passes as a plain 32-bit unsigned
		/// integer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void Add (
			[System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)][System.Runtime.InteropServices.In] string key, 
			[System.Runtime.InteropServices.In] uint _value);
		
		/// <summary>
		/// Find returns an iterator interface rather than the mapped uint, so the value is read
		/// from that iterator's Value property.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		[return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		 IAnsBoostUnMapStringToUIntItrCOM	Find (
			[System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)][System.Runtime.InteropServices.In] string key);
		
		 /// <summary>
		 /// Begin and End are get-only properties, and each getter is its own vtable slot. A full
		 /// walk starts from Begin and calls Increment until IsEqual against End signals equality.
		 /// </summary>
		 IAnsBoostUnMapStringToUIntItrCOM Begin{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
		 IAnsBoostUnMapStringToUIntItrCOM End{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
		 /// <summary>
		 /// The reverse view's type lives in the MelvirenBoostWrapperCOM namespace and is qualified
		 /// with global:: so lookup starts from the root namespace. It is a uint-to-string multimap
		 /// because several string keys may map to the same uint.
		 /// </summary>
		 global::Melmedex.Common.Interop.MelvirenBoostWrapperCOM.IMelvirenBoostUnMultiMapUIntToStringCOM ReverseMapping{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
	}
	/// <summary>
	/// Iterator for the string-to-uint map. Key comes back as a BSTR converted to a managed string,
	/// and Value as uint.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("971b92ff-d072-4305-8a3d-13e34d6f8026")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public  interface IAnsBoostUnMapStringToUIntItrCOM
	{	 string Key{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;}
		 uint Value{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)] get;}
		
		/// <summary>
		/// Increment returns nothing, so it moves this same iterator object. A loop keeps one
		/// reference and rereads Key and Value after each step.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void Increment ();
		/// <summary>
		/// IsEqual returns int rather than bool, so callers test it against zero. Its argument must
		/// be an iterator of this same interface type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 int	IsEqual ([System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)][System.Runtime.InteropServices.In] IAnsBoostUnMapStringToUIntItrCOM mapItr);
	}
	/// <summary>
	/// Counterpart of IAnsBoostUnMapStringToUIntCOM with uint keys and string values. Its
	/// ReverseMapping returns the multimap declared in this namespace, not a
	/// MelvirenBoostWrapperCOM type.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("4211a771-a018-4287-aa1d-bbf77efc71c2")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public  interface IAnsBoostUnMapUIntToStringCOM
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void Add ([System.Runtime.InteropServices.In] uint key, 
			[System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)][System.Runtime.InteropServices.In] string _value);
		/// <summary>
		/// The key passes as a plain uint. The string value is reached through the returned
		/// iterator's Value property.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		[return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		 IAnsBoostUnMapUIntToStringItrCOM Find  ([System.Runtime.InteropServices.In] uint key);

		 IAnsBoostUnMapUIntToStringItrCOM Begin{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
		 IAnsBoostUnMapUIntToStringItrCOM End{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
		 /// <summary>
		 /// A string-to-uint multimap, because several uint keys may share one string value.
		 /// </summary>
		 IAnsBoostUnMultiMapStringToUIntCOM ReverseMapping{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
	}
	/// <summary>
	/// Iterator for the uint-to-string map. Its members are in Key, Value, Increment, IsEqual
	/// order, which fixes its slot layout.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("613ba451-b1e8-482a-a484-89378a3a663c")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public  interface IAnsBoostUnMapUIntToStringItrCOM
	{
		
		 uint Key{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)] get;}
		
		 /// <summary>
		 /// The native BSTR is converted to a managed string on return.
		 /// </summary>
		 string Value{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void Increment ();
		/// <summary>
		/// Accepts only iterators of this interface type; the int result is compared against zero.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 int	IsEqual (
			[System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)][System.Runtime.InteropServices.In] IAnsBoostUnMapUIntToStringItrCOM mapItr);
	}
}
