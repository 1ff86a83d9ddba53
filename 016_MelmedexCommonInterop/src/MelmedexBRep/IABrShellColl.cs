/*
 * Dual COM collection of shells that can be read by count, by unsigned index through the default
 * DispId 0 member, or with foreach.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("9699b5f5-9484-45f4-b995-16200f5299d5")]
public interface IABrShellColl : IEnumerable
{
    [DispId(1)]
    UInt32 Count { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] get; }

    [DispId(0)]
    IABrShell this [[In]UInt32 lNum] { [MethodImpl(MethodImplOptions.InternalCall)][DispId(0)][return: MarshalAs(UnmanagedType.Interface)] get; }
    
    #pragma warning disable CS3010
    /// <summary>
    /// The custom marshaler turns the COM enumerator returned under DispId -4 into a .NET
    /// IEnumerator. CS3010 is silenced because the unsigned members are not CLS-compliant.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [return:MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();


};
