/*
 * Wraps a COM attribute object that holds an integer Id, a text Description and one value, all
 * kept inside the COM object. The value can be set as a VARIANT through Value, or through typed
 * setters for a string, a 32-bit int or a double. It can be read back through Value or through one
 * of five typed getters. How a value stored as one type reads back through a getter of another
 * type is decided by the COM object, not by anything declared here. The class implements
 * IAttribute from the VelmeLia namespace.
 */
namespace Melmedex.Common.Interop.HydraMesh;

using System.Runtime.InteropServices;


[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.GuidAttribute("1080870a-02ba-4129-a47c-9db0f2fe66fc")]
[global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
public class _FEAttributeClass : global::Melmedex.Common.Interop.VelmeLia.IAttribute
{
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern int Id
    {
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    get;
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [param: global::System.Runtime.InteropServices.InAttribute()]
    set;
    }
    /// <summary>
    /// Description crosses as a BSTR in both directions. The runtime allocates a BSTR for a set and
    /// turns a returned one into a managed string, so callers never handle the BSTR themselves. A
    /// null string goes in as a null BSTR.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern string Description
    {
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    get;
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [param: global::System.Runtime.InteropServices.InAttribute()]
    [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    set;
    }
    /// <summary>
    /// UnmanagedType.Struct on an object marshals it as a VARIANT, and the managed type picks the
    /// variant type. For example, 3 goes in as a 4-byte integer, 3.0 as a double, "3" as a BSTR,
    /// and null as an empty variant. On get, the variant comes back boxed as the matching managed
    /// type, so callers must unbox to the right type.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    public virtual extern object Value
    {
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    get;
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [param: global::System.Runtime.InteropServices.InAttribute()]
    [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
    set;
    }
    /// <summary>
    /// The string goes in as a BSTR, and a null string arrives as a null BSTR.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    public virtual extern void SetValueBSTR([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string szValue);
    /// <summary>
    /// Despite its name, SetValueLong takes a 32-bit C# int, so values outside int range cannot be
    /// passed here. A larger whole number has to go through SetValueDouble or Value instead.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    public virtual extern void SetValueLong([global::System.Runtime.InteropServices.InAttribute()] int lValue);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    public virtual extern void SetValueDouble([global::System.Runtime.InteropServices.InAttribute()] double dValue);
    /// <summary>
    /// Each typed getter returns its result directly rather than through an out parameter. Which
    /// stored types each getter accepts is left to the COM object.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(7)]
    public virtual extern int GetValueInt();
    /// <summary>
    /// GetValueUInt returns an unsigned 32-bit value, while GetValueInt returns a signed one. In an
    /// unchecked C# context the two reinterpret each other, for example (int)4294967295u is -1.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(8)]
    public virtual extern uint GetValueUInt();
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(9)]
    public virtual extern double GetValueDouble();
    /// <summary>
    /// Returns a byte, an unsigned 8-bit value, not a C# char. Turning it into text needs an
    /// explicit conversion, for example (char)65 is 'A'.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(10)]
    public virtual extern byte GetValueChar();
    /// <summary>
    /// The result comes back as a BSTR, which the runtime turns into a managed string and frees.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(11)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    public virtual extern string GetValueBSTR();
}
