/*
 * Exposes a COM face object to managed code. ComImport makes the runtime create the object from
 * the class GUID and route each extern accessor to it, so none of these members has a managed body
 * and every read or write goes straight to the COM object. The class implements IExteriorFace from
 * the VelmeLia namespace and adds nothing beyond it. Callers read a node count and an
 * INodeCollection, and read or write three integer fields.
 */
namespace Melmedex.Common.Interop.HydraMesh;

using System.Runtime.InteropServices;


/// <summary>
/// The GUID is the class id the runtime activates, so changing it points the class at a different
/// COM class or at none. TypeLibType value 2 is the FCanCreate flag. ClassInterfaceType.None
/// exposes no class interface of its own, so callers work through IExteriorFace.
/// </summary>
[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.GuidAttribute("f9d9d7f2-fbf3-42cd-9a43-c5202a3591ad")]
[global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
public class _ExteriorFaceClass : global::Melmedex.Common.Interop.VelmeLia.IExteriorFace
{
    /// <summary>
    /// Read-only. DispId 1 is the number late-bound IDispatch callers use, and the getter repeats
    /// it so that both ways of calling agree.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern int NumNodes
    {
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    get;
    }
    /// <summary>
    /// The returned interface pointer is wrapped for managed use. There is only a getter, so the
    /// node collection can't be replaced through this property.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern global::Melmedex.Common.Interop.VelmeLia.INodeCollection Nodes
    {
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    get;
    }
    /// <summary>
    /// Index, Type and TopologyId are plain int values. On set, the value passes straight to the
    /// COM object with no range check on the managed side, since no managed body exists.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    public virtual extern int Index
    {
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    get;
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [param: global::System.Runtime.InteropServices.InAttribute()]
    set;
    }
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    public virtual extern int Type
    {
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    get;
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [param: global::System.Runtime.InteropServices.InAttribute()]
    set;
    }
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    public virtual extern int TopologyId
    {
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    get;
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [param: global::System.Runtime.InteropServices.InAttribute()]
    set;
    }
}
