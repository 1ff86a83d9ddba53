/*
 * Declares a dual COM interface for a parameter handler: it sets up its parameter manager, hands
 * out its parameter set, looks up single parameters in a set, refreshes the parameters and their
 * grid, and adds, extracts or removes parameters. GetParameterSet returns the same set type that
 * GetParam takes as its first argument. As a ComImport interface its methods have no managed body,
 * so each call goes to the COM object, by vtable slot or late-bound by DispId.
 */
using Melmedex.Common.Interop.ParameterManager;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.AQWAObjects
{
    [ComImport]
    [Guid("776b5971-7662-4dad-b5d1-dcf168142461")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAParamHandler
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitParamMgr();

        /// <summary>
        /// The parameter is found from the given set by an object id and a DispId, both passed as
        /// plain ints, and comes back as a COM interface pointer.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterItf GetParam([MarshalAs(UnmanagedType.Interface), In] IParameterSetItf pIParameterSet, [In] int iObjectId, [In] int iDispId);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterSetItf GetParameterSet();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshParamsGrid();

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshParameters();

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddOrRemoveParam([In] bool bAdd);

        /// <summary>
        /// The parameter arrives as an IDispatch pointer, so the callee works with it late-bound.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddOrRemoveCADParam([In] bool bAdd, [In, MarshalAs(UnmanagedType.IDispatch)] object pParamDisp);

        /// <summary>
        /// Both strings cross as BSTRs, and bExtract selects between the two actions.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExtractOrRemoveParameters([In, MarshalAs(UnmanagedType.BStr)] string ModelHash, [In, MarshalAs(UnmanagedType.BStr)] string bsParamID, [In] bool bExtract);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveParameters([MarshalAs(UnmanagedType.IDispatch)] object pParamDisp);
    }
}
