/*
 * Declares the COM binding for an out-of-process mesh object: the IUnknown-based IOutProcMesh
 * interface and the _OutProcMeshClass coclass that implements it. A caller supplies SecurityHost,
 * Progress, TempFileName and ParentProcessId through properties that have only setters, so none
 * can be read back, and then calls Execute with a tolerance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBOutProcMesh
{
#pragma warning disable 1591

	/// <summary>IOutProcMesh interface</summary>
	[Guid("B82282E3-9362-43A2-B90D-FBEB187ED9D0")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IOutProcMesh
	{
		/// <summary>
		/// Because the interface is IUnknown-based, calls bind through the vtable in declaration
		/// order, so members must keep this order and the DispId values play no part in these
		/// calls.
		/// </summary>
		[DispId(1)]
		object SecurityHost
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		/// <summary>
		/// Execute returns nothing; a failing HRESULT from the native side surfaces as a
		/// COMException.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Execute([In] double dSimplexKwoChSwTrMoTolerance);

		[DispId(3)]
		object Progress
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		/// <summary>
		/// The string is marshaled as a BSTR that the interop layer allocates and frees for the
		/// call.
		/// </summary>
		[DispId(4)]
		string TempFileName
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(5)]
		int ParentProcessId
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}

	/// <summary>
	/// Each extern member is routed by the runtime to the COM object created for this CLSID, so its
	/// signatures must match IOutProcMesh exactly.
	/// </summary>
	[Guid("cbbd7e66-82c6-4577-98a2-cff795a91847")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _OutProcMeshClass : IOutProcMesh
	{
		// Methods:

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Execute([In] double dSimplexKwoChSwTrMoTolerance);

		// Properties:

		public virtual extern object SecurityHost
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		public virtual extern object Progress
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		public virtual extern string TempFileName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		public virtual extern int ParentProcessId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}
#pragma warning restore 1591
}
