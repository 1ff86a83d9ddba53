/*
 * Describes one simulation step held by a native COM object, with a writable identifier, a BSTR
 * description and an analysis procedure.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport, Guid("83989717-7d6b-4f06-a0d2-2e6ddc75457d"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFESimulationStep
    {
        [DispId(1)]
        int Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(2)]
        string Description { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// AnalysisProcedure is typed object and crosses as an IDispatch pointer in both
        /// directions, so any value set from managed code must be reachable through IDispatch.
        /// </summary>
        [DispId(3)]
        object AnalysisProcedure { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
    }
}
