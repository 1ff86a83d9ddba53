/*
 * Exposes a dual COM interface giving indexed read access to a native table's values, both as
 * VARIANTs and as doubles.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("E2AE13BA-F4F8-4070-B5E9-BA4BEB571171")]
    public interface IDSDataTable
    {
        /// <summary>
        /// Count is a VARIANT, arriving boxed as an object, so callers must convert it before using
        /// it as a number.
        /// </summary>
        [DispId(1)]
        object Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Value(int index1, int index2);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ValueDbl(int index1, int index2);
    }
}
