/*
 * Declares a dual COM interface through which managed code calls an unmanaged object, by vtable or
 * by IDispatch. No member has a managed body: the runtime forwards each call, the DispId gives its
 * dispatch identifier, and MarshalAs fixes how strings and objects cross the boundary. Writable
 * properties pair a setter and getter under one DispId, while read-only ones expose only a getter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// The Guid must equal the unmanaged interface's IID, or casting a COM object to this interface
    /// fails with InvalidCastException.
    /// </summary>
    [Guid("8db87d2e-a446-4fa0-9765-ed3e59f099ee")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IAQWAConnections
	{
		// Methods & properties
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);
		[DispId(4)]
		KAQWAUpdateType UpdateType {[DispId(4)][MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [DispId(4)][MethodImpl(MethodImplOptions.InternalCall)]get ; }
		[DispId(7)]
		bool ShowIfBetaOnly {[DispId(7)][MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [DispId(7)][MethodImpl(MethodImplOptions.InternalCall)]get ; }
		[DispId(20)]
		KAQWAIconState UptoDateState {[DispId(20)][MethodImpl(MethodImplOptions.InternalCall)]get ; }
		[DispId(21)]
		bool IsAnalysisSpecific {[DispId(21)][MethodImpl(MethodImplOptions.InternalCall)]get ; }
		[DispId(22)]
		bool IsHiddenFromTree {[DispId(22)][MethodImpl(MethodImplOptions.InternalCall)]get ; }
		[DispId(23)]
		string LinkedItemName {[DispId(23)][MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]get ; }
		[DispId(24)]
		bool IsPropagated {[DispId(24)][MethodImpl(MethodImplOptions.InternalCall)]get ; }
		[DispId(25)]
		bool IsLinked {[DispId(25)][MethodImpl(MethodImplOptions.InternalCall)]get ; }
		/// <summary>
		/// Strings travel as BSTRs, which the marshaler allocates and frees on each call.
		/// </summary>
		[DispId(1)]
		string Name {[DispId(1)][MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; [DispId(1)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]get ; }
		[DispId(5)]
		string NameSuffix {[DispId(5)][MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; [DispId(5)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]get ; }
		[DispId(6)]
		string Hash {[DispId(6)][MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; [DispId(6)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]get ; }
		[DispId(11)]
		uint ID {[DispId(11)][MethodImpl(MethodImplOptions.InternalCall)]get ; }
		[DispId(12)]
		KAQWAClassID Class {[DispId(12)][MethodImpl(MethodImplOptions.InternalCall)]get ; }
		[DispId(13)]
		string Image {[DispId(13)][MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; [DispId(13)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]get ; }
		[DispId(14)]
		string SelectedImage {[DispId(14)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]get ; }
		[DispId(15)]
		int ChildrenCount {[DispId(15)][MethodImpl(MethodImplOptions.InternalCall)]get ; }
		/// <summary>
		/// The result comes back as a VARIANT and is unwrapped into a boxed value or a COM wrapper.
		/// The index is not checked here, and a failing HRESULT surfaces as a COMException.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);
        [DispId(101)]
        uint NumberOfConnections {[DispId(101)][MethodImpl(MethodImplOptions.InternalCall)]get ; }
    }
}
