/*
 * Wraps a COM collection of exterior faces that the runtime creates from the class GUID,
 * forwarding every member to the object through IExteriorFaceCollection. The contents live only in
 * the COM object, so each Count or get_Item call reflects its state at that moment. Faces travel
 * as IExteriorFace interface pointers in every direction: get_Item and New return them and Add
 * takes them.
 */
namespace Melmedex.Common.Interop.HydraMesh;

using System.Runtime.InteropServices;


[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.GuidAttribute("0b419348-6d87-4383-adc4-15b97df06b03")]
[global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
public class _ExteriorFaceCollectionClass : global::Melmedex.Common.Interop.VelmeLia.IExteriorFaceCollection
{
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern int Count
    {
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    get;
    }
    /// <summary>
    /// This is an explicit get_Item method rather than a C# indexer, so callers write get_Item(n).
    /// lNum is an int, the same type as Count. Which position counts as the first one is decided by
    /// the COM object.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern global::Melmedex.Common.Interop.VelmeLia.IExteriorFace get_Item([global::System.Runtime.InteropServices.InAttribute()] int lNum);
    /// <summary>
    /// The face goes in as an interface pointer. A managed object implementing IExteriorFace that
    /// is passed here is exposed to COM through a runtime wrapper.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    public virtual extern void Add([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.VelmeLia.IExteriorFace piFace);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    public virtual extern void Clear();
    /// <summary>
    /// Takes no argument and returns an IExteriorFace, the same type that Add accepts and get_Item
    /// returns.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern global::Melmedex.Common.Interop.VelmeLia.IExteriorFace New();
}
