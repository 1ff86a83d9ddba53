/*
 * Runtime-callable view of a COM co-class for one sub-option, found by its GUID and reached
 * through IVariableSubOption and IIOption. It holds a Name, marshaled as a BSTR, and a Type from
 * eMatlVarSubOption. It also offers Equals against another sub-option and two pairs of helpers
 * that turn eMatlVarSubOption values into strings and back. All members are extern and run in the
 * native object.
 */
namespace Melmedex.Common.Interop.ValteFen;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[
    ComImport,
    Guid("3f977e53-f8c0-4956-90ce-e900f286575e"),
    TypeLibType(2),
    ClassInterface(ClassInterfaceType.None),
]
public class _VariableSubOptionClass :
    // interfaces which this co-class implements
    IVariableSubOption,
    IIOption
{
    // The co-class does not implement any event interfaces.

    [
        DispId(1)
    ]
    public virtual extern string
             Name
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: MarshalAs(UnmanagedType.BStr)]
        [DispId(1)]
        [param: In]
        set;
    }

    [
        DispId(2)
    ]
    public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarSubOption
             Type
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [param: In]
        set;
    }

    /// <summary>
    /// This overload takes an IVariableSubOption and does not override object.Equals. A call whose
    /// argument is statically typed as object binds to the base method and never reaches the native
    /// comparison.
    /// </summary>
    [
        DispId(3)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool
    Equals([In, MarshalAs(UnmanagedType.Interface)] IVariableSubOption pOtherInterface);

    /// <summary>
    /// getEnumString maps a value to a string, and getEnumValue maps a string back to a value.
    /// </summary>
    [
        DispId(4)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string
    getEnumString([In] Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarSubOption eVal);

    [
        DispId(5)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarSubOption
    getEnumValue([In, MarshalAs(UnmanagedType.BStr)] string pVal);

    /// <summary>
    /// The Locale pair has the same shapes as getEnumString and getEnumValue.
    /// </summary>
    [
        DispId(6)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string
    getEnumLocaleString([In] Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarSubOption eVal);

    [
        DispId(7)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarSubOption
    getEnumLocaleValue([In, MarshalAs(UnmanagedType.BStr)] string pVal);
}
