/*
 * A dual COM collection of IModelAssemblyFileOption with a uint Count, a uint-indexed default
 * member and an enumerator, so it can be used with foreach.
 */
namespace Melmedex.Common.Interop.ModelAssembly
{
    using System;
    using System.Collections;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("fa7fe56a-70ce-445a-aa7f-6569bbe60bbd")]
    public interface IModelAssemblyFileOptionColl : IEnumerable
    {
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }

        [DispId(0)]
        IModelAssemblyFileOption this[[In] uint lNum] { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM; the custom marshaler wraps the COM IEnumVARIANT as an
        /// IEnumerator, and new hides IEnumerable.GetEnumerator so foreach binds here.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new IEnumerator GetEnumerator();
    }
}
