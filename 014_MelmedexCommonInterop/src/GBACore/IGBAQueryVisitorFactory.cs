/*
 * Declares an unmanaged COM interface that builds query visitors; each of its three methods takes
 * one visitor's settings and returns it as an IGBAQueryVisitor.
 */
namespace Melmedex.Common.Interop.GBACore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The Guid is the IID used in QueryInterface, and the vtable slots follow declaration order,
    /// so neither the Guid nor the method order may change.
    /// </summary>
    [Guid("529601a5-f4f5-484e-92b8-8190cd0c6a05"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGBAQueryVisitorFactory
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGBAQueryVisitor CreatePrintQueryVisitor([In, MarshalAs(UnmanagedType.Interface)] IGBAStringWriter pStringWriter, [In] bool formatBinaryQueriesAsOperator);

        /// <summary>
        /// SizeParamIndex=0 gives both arrays iNumTolerances as their element count, so keep that
        /// count equal to the length of each array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGBAQueryVisitor CreateUpdateQueryToleranceVisitor([In] int iNumTolerances, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] Guid[] queryIIds, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] double[] tolerances);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGBAQueryVisitor CreateScaleQueryVisitor([In] double dScale);
    }
}
