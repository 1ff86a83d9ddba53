/*
 * Declares the managed view of a native string-to-uint multimap and its iterator, both called
 * through COM vtable slots in declaration order. IAnsBoostUnMapUIntToStringCOM.ReverseMapping
 * returns this interface. Its own ReverseMapping yields a uint-to-string multimap from the
 * MelvirenBoostWrapperCOM namespace, completing the swap of key and value types.
 */
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Melmedex.Common.Interop.AnsBoostWrapperCOM
{
	/// <summary>
	/// The Guid gives this multimap its own IID, distinct from the single-valued string-to-uint
	/// map, even though the member list is the same.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("9468a68e-5331-4c36-a28c-8d9b42d06009")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public  interface IAnsBoostUnMultiMapStringToUIntCOM
	{
		/// <summary>
		/// The key is marshaled as a BSTR and the value as a plain uint, exactly as in the
		/// single-valued map's Add.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void Add (
			[System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)][System.Runtime.InteropServices.In] string key, 
			[System.Runtime.InteropServices.In] uint _value);
		/// <summary>
		/// Returns one iterator interface, so values are read through its Value property rather
		/// than returned directly.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		[return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		 IAnsBoostUnMultiMapStringToUIntItrCOM Find  (
			[System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)][System.Runtime.InteropServices.In] string key);
		
		 /// <summary>
		 /// Getter slots follow declaration order, with Begin before End.
		 /// </summary>
		 IAnsBoostUnMultiMapStringToUIntItrCOM Begin{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
		 IAnsBoostUnMultiMapStringToUIntItrCOM End{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
		 global::Melmedex.Common.Interop.MelvirenBoostWrapperCOM.IMelvirenBoostUnMultiMapUIntToStringCOM ReverseMapping{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
	}
	/// <summary>
	/// Same members as the single-map iterator but a separate interface with its own IID, so it
	/// cannot be passed where that iterator type is expected.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("18a1a923-720e-47cc-86f0-80c3536e61f3")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public  interface IAnsBoostUnMultiMapStringToUIntItrCOM
	{	 string Key{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)][return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;}
		 uint Value{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			 MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)] get;}
		
		/// <summary>
		/// Returns nothing, so it advances this iterator object itself.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void Increment ();
		/// <summary>
		/// The int result is tested against zero. The argument must be an iterator of this same
		/// multimap type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 int	IsEqual (
			[System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)][System.Runtime.InteropServices.In] IAnsBoostUnMultiMapStringToUIntItrCOM mapItr);
	}
}
