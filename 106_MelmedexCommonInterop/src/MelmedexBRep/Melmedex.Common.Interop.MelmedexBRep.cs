/*
 * Declares managed views of COM interfaces that are implemented outside .NET, so the runtime
 * forwards each call to the native object through its vtable or through IDispatch. An edge use
 * links to an edge, a loop, a partner and its neighbours. A collection exposes a count, a default
 * indexer and an enumerator, and each IUnknown-based enumerator hands out at most one object per
 * Next call. The evaluator reads and fills fixed-size double arrays and returns raw buffers. None
 * of the members has a body, so all behaviour lives in the native component, and the GUIDs and
 * member order here must match it exactly.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
	/// <summary>
	/// The GUID is the interface ID used in QueryInterface. As a dual interface, its members occupy
	/// vtable slots after the IDispatch methods, so adding or reordering members here shifts every
	/// later slot and binds calls to the wrong native method.
	/// </summary>
	[Guid("af092124-d66a-4a57-a43d-17c97fa0da73")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IABrEdgeUse
	{
		/// <summary>
		/// Early-bound callers reach each getter through the vtable. The DispId only matters for
		/// late-bound IDispatch callers, and it is repeated on the property and its accessor so
		/// both views agree.
		/// </summary>
		[DispId(1)]
		IABrEdge Edge
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}
		[DispId(2)]
		IABrLoop Loop
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}
		/// <summary>
		/// Partner, Next and Previous return this same interface type, so a caller can step from
		/// one use to related uses without going back through a collection. Nothing in this
		/// declaration rules out a null return.
		/// </summary>
		[DispId(3)]
		IABrEdgeUse Partner
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}
		[DispId(4)]
		IABrEdgeUse Next
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
		}
		[DispId(5)]
		IABrEdgeUse Previous
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
		}
		/// <summary>
		/// Exposed as a raw int rather than bool, so no boolean marshaling takes place and the
		/// caller sees the native value unchanged.
		/// </summary>
		[DispId(6)]
		int IsOpposedToEdge
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
		}
		[DispId(7)]
		int IsParamReversed
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}
		[DispId(8)]
		IABrSurfaceBodyColl OwnerBodies
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			get;
		}
	}
	[Guid("cd3bc715-50dc-4ced-bbf9-680f33c91349")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IABrEdgeUseColl : IEnumerable
	{
		/// <summary>
		/// Count and the indexer both use uint, so an index loop bounded by Count needs no signed
		/// conversion.
		/// </summary>
		[DispId(1)]
		uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		/// <summary>
		/// DispId 0 marks this as the default member, which late-bound clients invoke when they
		/// index the collection object directly.
		/// </summary>
		[DispId(0)]
		IABrEdgeUse this[[In] uint lNum]
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			get;
		}
		/// <summary>
		/// DispId -4 is the standard new-enum ID. The custom marshaler wraps the IEnumVARIANT
		/// returned by the native side as a managed IEnumerator, which is what lets foreach work
		/// over the collection. The new modifier hides IEnumerable.GetEnumerator so that the call
		/// goes through this marshaled slot.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		new IEnumerator GetEnumerator();
	}
	/// <summary>
	/// Declared IUnknown-only, so calls bind purely by vtable order and the DispIds on its methods
	/// play no part.
	/// </summary>
	[Guid("ac9272f7-07e4-4fc9-b122-ce1a954f23bd")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IABrEnumBReps
	{
		/// <summary>
		/// Only one out slot is declared for a fetched object, so each call returns at most one
		/// reference in piBRep, and pcFetched carries the count the native side reports.
		/// PreserveSig is not set, so a failing HRESULT is thrown as an exception. A success code
		/// such as S_FALSE is not thrown, so pcFetched is how the end of the sequence shows up.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrBRep piBRep, out uint pcFetched);
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Skip([In] uint ulNum);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Reset();
		/// <summary>
		/// By the usual COM enumerator convention, Clone returns a separate enumerator that starts
		/// at the current position and then advances independently.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumBReps ppiEnumBReps);
	}
	/// <summary>
	/// Same Next/Skip/Reset/Clone shape and vtable order as IABrEnumBReps; only the element type
	/// returned by Next differs.
	/// </summary>
	[Guid("ef82baf9-0e1f-4c1c-8ad3-a6d60ce5711d")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IABrEnumEdgeUses
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrEdgeUse piNext, out uint pcFetched);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Skip([In] uint ulNum);
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Reset();
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumEdgeUses pEnum);
	}
	[Guid("78e1a6d1-3c0c-4669-9571-15e7b4f44371")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IABrEnumEdges
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrEdge piNext, out uint pcFetched);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Skip([In] uint ulNum);
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Reset();
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumEdges pEnum);
	}
	[Guid("dfac5839-0ced-4151-9c59-812cd09ba970")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IABrEnumFaceUses
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrFaceUse piNext, out uint pcFetched);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Skip([In] uint ulNum);
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Reset();
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumFaceUses pEnum);
	}
	[Guid("f1091da4-695d-4163-a9ed-d3f37f284f55")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IABrEnumFaces
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrFace piNext, out uint pcFetched);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Skip([In] uint ulNum);
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Reset();
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumFaces pEnum);
	}
	[Guid("8d4d450a-76ac-4ca6-8d9e-e946aa07c46e")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IABrEnumLoops
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrLoop piNext, out uint pcFetched);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Skip([In] uint ulNum);
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Reset();
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumLoops pEnum);
	}
	[Guid("a392dae4-096c-4f73-8f30-f6d90e955cde")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IABrEnumOrientedCells
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrOrientedCell piCell, out uint pcFetched);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Skip([In] uint ulNum);
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Reset();
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumOrientedCells ppiEnumCells);
	}
	/// <summary>
	/// Attribute order differs from the other enumerators, which has no effect; only member order
	/// and the GUID affect binding.
	/// </summary>
	[ComImport]
	[Guid("e605873f-8043-4b08-a364-8a7508343ba9")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IABrEnumShells
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrShell piNext, out uint pcFetched);
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Skip([In] uint ulNum);
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Reset();
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumShells pEnum);
	}
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("bb6c5537-095c-4b25-8f2a-c194233bdd52")]
	public interface IABrEnumSurfaceBodies
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrSurfaceBody piNext, out uint pcFetched);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Skip([In] uint ulNum);
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Reset();
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumSurfaceBodies pEnum);
	}
	/// <summary>
	/// Same enumerator shape again, yielding topology cells through piCell.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	[Guid("21dd7819-0f32-4f7b-aef0-2fd7347ff0d0")]
	public interface IABrEnumTopoCells
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrTopoCell piCell, out uint pcFetched);
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Skip([In] uint ulNum);
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Reset();
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumTopoCells ppiEnumCells);
	}
	[Guid("74987a53-514d-4658-ae21-aa75c8c9b3a7")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IABrEnumVertices
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrVertex piNext, out uint pcFetched);
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Skip([In] uint ulNum);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Reset();
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumVertices pEnum);
	}

	/// <summary>
	/// Callers must allocate each managed array with at least its SizeConst length before calling.
	/// Arrays marked [Out] are filled in place when results are copied back after the call.
	/// </summary>
	[Guid("8813d330-cf80-4bda-b8f9-8ff436980024")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IABrEvaluator
	{
		/// <summary>
		/// st supplies two values in, and dPnt receives three values out.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Position([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] st, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dPnt);
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Normal([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] st, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dNormal);
		/// <summary>
		/// st is both read and written: the caller's starting pair goes in, and afterwards the
		/// array holds the pair written by the native side. Three values are also written to
		/// dSurfPnt.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Project([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dPnt, [In][Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] st, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dSurfPnt);
		/// <summary>
		/// s1 and s2 go in by value, and dLen is the only result. A failing HRESULT throws before
		/// dLen can be read.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Length([In] double s1, [In] double s2, out double dLen);
		/// <summary>
		/// Both arrays must have three elements before the call; they are written to, not read.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Range([Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dBoxMin, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dBoxMax);
		/// <summary>
		/// The index, point and normal data come back as unmanaged pointers rather than arrays, so
		/// the marshaler copies nothing. A caller reads the data with Marshal.Copy, using
		/// piIndexArraySize and piPointsSize for the lengths.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Tessellation(out int piIndexArraySize, out IntPtr piIndexArray, out int piPointsSize, out IntPtr pdPoints, out IntPtr pdNormals);
		/// <summary>
		/// dVol is a plain out double. A native failure surfaces as an exception rather than as an
		/// unset value.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void MassProp(out double dVol);
	}
}
