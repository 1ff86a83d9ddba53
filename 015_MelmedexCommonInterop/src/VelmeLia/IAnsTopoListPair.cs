/*
 * Declares a COM interface that managed code uses to drive a native object found by its GUID, and
 * no managed logic runs behind any of its members. Entries go in through AddSource and AddTarget
 * as pairs of unsigned numbers, or through the Set and Add persistent methods as
 * idlDSLibrary.DSRefData records. They come back out as ILongs lists or as uint counts, either for
 * the whole object or for one part number. Two instances can be compared or copied by passing one
 * to the other, and state moves through the Save and Resume family of methods.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Melmedex.Common.Interop.VelmeLia
{
/// <summary>
/// The GUID must equal the native interface's IID or casting a native object to this type fails.
/// Because the interface is IUnknown-based, members occupy vtable slots in declaration order, so
/// inserting, removing or reordering any of them sends every later call to the wrong native
/// function.
/// </summary>
[Guid("FD046E3E-718A-458a-9ED9-E1E36E947C46")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

public interface IAnsTopoListPair {	

   	
    /// <summary>
    /// The other pair crosses as an interface pointer, and the int result is whatever the native
    /// comparison returns, with no managed interpretation.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	int Compare(		[In, MarshalAs(UnmanagedType.Interface)]	IAnsTopoListPair piOther
		);
    /// <summary>
    /// Takes no stream or buffer, so the destination is chosen entirely on the native side; it is
    /// hidden from IntelliSense, while Save3 stays visible.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void Save(
		);
    /// <summary>
    /// Both flags are plain bytes rather than bool, so each crosses as a single 8-bit value with no
    /// bool conversion applied.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void Resume(
				[In]			byte cReadLittleEndian,
		[In]			byte cHostLittleEndian
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	void Copy(		[In, MarshalAs(UnmanagedType.Interface)]	IAnsTopoListPair piOther
		);
    /// <summary>
    /// Each list arrives as a native ILongs interface pointer wrapped by the runtime.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ILongs GetSourceParts(
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ILongs GetSourceTopos(
		);
    /// <summary>
    /// Same shape as GetSourceTopos but limited to one part, and it pairs with GetNumSourceOnPart
    /// for the count.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ILongs GetSourceToposOnPart(
		[In]		uint ulPart
		);
    /// <summary>
    /// Returns the count directly as uint, so a caller can size a loop without first fetching the
    /// ILongs list.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	uint GetNumSource(
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	uint GetNumSourceOnPart(
		[In]		uint ulPart
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ILongs GetTargetParts(
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ILongs GetTargetTopos(
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Interface)]
	ILongs GetTargetToposOnPart(
		[In]		uint ulPart
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	uint GetNumTarget(
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	uint GetNumTargetOnPart(
		[In]		uint ulPart
		);
    /// <summary>
    /// Both numbers are 32-bit unsigned, so values above int.MaxValue pass through unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	void AddSource(
				[In]			uint ulPart,
		[In]			uint ulTopo
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	void AddTarget(
				[In]			uint ulPart,
		[In]			uint ulTopo
		);
    /// <summary>
    /// Because the parameter is ref, the native side receives the address of pcRefs rather than a
    /// copy, alongside the count in ulNumRefs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	void SetPersistentSourceTopology(
				[In]			uint ulNumRefs,
		[In]			ref idlDSLibrary.DSRefData pcRefs
		);
    /// <summary>
    /// pulNumRefs is written back by native code. ppcRefs is an IntPtr passed by value, so native
    /// code gets the address the caller supplies, and any data written there must be read back with
    /// Marshal calls.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void GetPersistentSourceTopology(
				out		uint pulNumRefs,
		[Out]		IntPtr ppcRefs
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	void SetPersistentTargetTopology(
				[In]			uint ulNumRefs,
		[In]			ref idlDSLibrary.DSRefData pcRefs
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void GetPersistentTargetTopology(
				out		uint pulNumRefs,
		[Out]		IntPtr ppcRefs
		);
    /// <summary>
    /// The record is passed by value, so one DSRefData is copied in per call, unlike the Set
    /// methods, which take a count and a reference.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	void AddPersistentSource(
		[In]		idlDSLibrary.DSRefData cRef
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	void AddPersistentTarget(
		[In]		idlDSLibrary.DSRefData cRef
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void Resume2(
		);
    /// <summary>
    /// Save3 and Resume3 both take the same stream interface, which the caller supplies and which
    /// is passed as an interface pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	void Save3(
		[In, MarshalAs(UnmanagedType.Interface)]	AnsCoreObjects.IAnsMultiplatformStream piStream
		);
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	void Resume3(
		[In, MarshalAs(UnmanagedType.Interface)]	AnsCoreObjects.IAnsMultiplatformStream piStream
		);
}
}
