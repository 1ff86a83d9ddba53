/*
 * Pairs unsigned integer keys with string values through a COM object. Every member is an extern
 * runtime call, so all behavior lives in the COM server registered under the class GUID. Find,
 * Begin and End return iterator interfaces, and ReverseMapping returns the string-to-integer
 * counterpart interface.
 */
namespace Melmedex.Common.Interop.AnsBoostWrapperCOM;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// ComImport with FCanCreate lets new on this class ask COM to create the object. ClassInterface
/// None means callers work through the implemented interface.
/// </summary>
[ComImport()]
[Guid("d1b17734-7ba5-408a-946c-c3ed2fd9111b")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
public class _AnsBoostUnMultiMapUIntToWStringCOMClass : global::Melmedex.Common.Interop.MelvirenBoostWrapperCOM.IMelvirenBoostUnMultiMapUIntToWStringCOM
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Add([In] uint key, [In][MarshalAs(UnmanagedType.BStr)] string _value);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern global::Melmedex.Common.Interop.MelvirenBoostWrapperCOM.IMelvirenBoostUnMultiMapUIntToWStringItrCOM Find([In] uint key);
    public virtual extern global::Melmedex.Common.Interop.MelvirenBoostWrapperCOM.IMelvirenBoostUnMultiMapUIntToWStringItrCOM Begin { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    public virtual extern global::Melmedex.Common.Interop.MelvirenBoostWrapperCOM.IMelvirenBoostUnMultiMapUIntToWStringItrCOM End { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    public virtual extern global::Melmedex.Common.Interop.MelvirenBoostWrapperCOM.IMelvirenBoostUnMultiMapWStringToUIntCOM ReverseMapping { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
}
