/*
 * Pairs string keys with unsigned integer values through a COM object, with the key and value
 * types swapped relative to the integer-to-string class. Strings cross as BSTRs, and Find, Begin
 * and End return iterator interfaces. ReverseMapping returns the integer-to-string interface, so
 * each type can reach the other.
 */
namespace Melmedex.Common.Interop.AnsBoostWrapperCOM;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ComImport()]
[Guid("2ad5aade-7b52-4466-9f4f-cad9846c5b46")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
public class _AnsBoostUnMultiMapWStringToUIntCOMClass : global::Melmedex.Common.Interop.MelvirenBoostWrapperCOM.IMelvirenBoostUnMultiMapWStringToUIntCOM
{
    /// <summary>
    /// The key string is marshaled as a BSTR and the value as a plain 32-bit unsigned integer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Add([In][MarshalAs(UnmanagedType.BStr)] string key, [In] uint _value);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern global::Melmedex.Common.Interop.MelvirenBoostWrapperCOM.IMelvirenBoostUnMultiMapWStringToUIntItrCOM Find([In][MarshalAs(UnmanagedType.BStr)] string key);
    public virtual extern global::Melmedex.Common.Interop.MelvirenBoostWrapperCOM.IMelvirenBoostUnMultiMapWStringToUIntItrCOM Begin { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    public virtual extern global::Melmedex.Common.Interop.MelvirenBoostWrapperCOM.IMelvirenBoostUnMultiMapWStringToUIntItrCOM End { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    /// <summary>
    /// This property is read-only, and it returns the interface that the integer-to-string wrapper
    /// class implements.
    /// </summary>
    public virtual extern global::Melmedex.Common.Interop.MelvirenBoostWrapperCOM.IMelvirenBoostUnMultiMapUIntToWStringCOM ReverseMapping { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
}
