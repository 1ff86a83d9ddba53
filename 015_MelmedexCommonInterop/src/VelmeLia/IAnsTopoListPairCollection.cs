/*
 * Declares a dual COM interface over a native collection of IAnsTopoListPair objects, reachable
 * both through the vtable and through IDispatch using the DispId on each member. Count and
 * get_Item read the collection by int index. Create returns a pair from native code that a caller
 * can fill and then pass to Add. The interface also has membership tests by pair or by part
 * number, comparison and copying against another collection, and the same Save and Resume family
 * as the pair interface.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Melmedex.Common.Interop.VelmeLia
{
/// <summary>
/// Early-bound calls use declaration order as vtable slots while late-bound callers use DispIds, so
/// both the member order and the numbers 1 to 14 must stay in step with the native type.
/// </summary>
[Guid("C34C249F-CE32-40ab-923C-7D75958B5998")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]

public interface IAnsTopoListPairCollection {	

   	/// <summary>
   	/// DispId 1 is set on both the property and its getter, and the getter is the native call.
   	/// </summary>
   	[DispId(1)]
	int Count {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(1)]
		get;
	 }
 	/// <summary>
 	/// Declared as a plain method rather than an indexer, so C# callers write get_Item(n), and the
 	/// valid range of lNum is decided natively.
 	/// </summary>
 	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(2)]
	[return: MarshalAs(UnmanagedType.Interface)]
	IAnsTopoListPair get_Item(
				[In]			int lNum
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(3)]
	void Add(		[In, MarshalAs(UnmanagedType.Interface)]	IAnsTopoListPair piPair
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(4)]
	void Clear(
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(5)]
	[return: MarshalAs(UnmanagedType.Interface)]
	IAnsTopoListPair Create(
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(6)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void Save(
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(7)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void Resume(
				[In]			byte cReadLittleEndian,
		[In]			byte cHostLittleEndian
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(8)]
	int Compare(		[In, MarshalAs(UnmanagedType.Interface)]	IAnsTopoListPairCollection piColl
		);
    /// <summary>
    /// Callers get the raw int that native code returns, not a bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(9)]
	int Contains(		[In, MarshalAs(UnmanagedType.Interface)]	IAnsTopoListPair piPair
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(10)]
	void Copy(		[In, MarshalAs(UnmanagedType.Interface)]	IAnsTopoListPairCollection piColl
		);
    /// <summary>
    /// Looks up a uint part number directly, without first building a pair object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(11)]
	int ContainsPart(
		[In]		uint ulPartId
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(12)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void Resume2(
		);
    /// <summary>
    /// Save3 and Resume3 take the stream as an interface pointer, so the caller owns the stream and
    /// chooses it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(13)]
	void Save3(
		[In, MarshalAs(UnmanagedType.Interface)]	AnsCoreObjects.IAnsMultiplatformStream piStream
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(14)]
	void Resume3(
		[In, MarshalAs(UnmanagedType.Interface)]	AnsCoreObjects.IAnsMultiplatformStream piStream
		);
}
}
