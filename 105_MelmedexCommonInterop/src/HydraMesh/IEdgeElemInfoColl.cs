/*
 * Declares a COM dual interface through which .NET code calls a native collection of edge element
 * records keyed by 64-bit ids. Each call goes from the managed caller through the runtime-callable
 * wrapper into the native object, using vtable slots in the order the members are declared here.
 * Records come back in two ways: EdgeElementInfo structs returned by value, or data written to an
 * address the caller passes in an nint. The iterator members take no position argument, so the
 * item they act on depends on state kept inside the COM object.
 */
namespace Melmedex.Common.Interop.HydraMesh;

[global::System.Runtime.InteropServices.ComImportAttribute]
[global::System.Runtime.InteropServices.GuidAttribute("6f1808ca-a710-4bf1-8e4e-7a680a972ad0")]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IEdgeElemInfoColl : IBaseInfoColl
{
    /// <summary>
    /// The runtime builds this interface's slots only from the members declared here, after the
    /// three IUnknown and four IDispatch slots, so Count sits at zero-based slot 7. The count comes
    /// back directly as a ulong because PreserveSig is not set, which also means a failing HRESULT
    /// is raised as an exception.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    ulong Count();

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    void Remove([global::System.Runtime.InteropServices.InAttribute] ulong id);

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    void Clear();

    /// <summary>
    /// IterReset, IterNext, IsIterValid and CurrentItem pass no index, so the cursor they move or
    /// read belongs to the native object and is shared by every holder of this reference.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    void IterReset();

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    void IterNext();

    /// <summary>
    /// The validity flag arrives as a raw Int32, not a bool, so callers test it as an integer.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    void IsIterValid([global::System.Runtime.InteropServices.OutAttribute] out global::System.Int32 isValid);

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(7)]
    void IdList([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface), global::System.Runtime.InteropServices.OutAttribute] out global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl idList);

    /// <summary>
    /// Dispatch ids jump from 7 to 10 here, which late-bound callers see, but vtable slots still
    /// follow declaration order, so reordering these members would send early-bound calls to the
    /// wrong native method.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(10)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    void InitInstance([global::System.Runtime.InteropServices.InAttribute] ulong id, [global::System.Runtime.InteropServices.OutAttribute] nint ppElementInfo);

    /// <summary>
    /// The struct is passed by reference and marked InAttribute, so the marshaller treats it as
    /// input to the call.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(11)]
    void Insert([global::System.Runtime.InteropServices.InAttribute] ref global::Melmedex.Common.Interop.HydraMesh.EdgeElementInfo pElementInfo);

    /// <summary>
    /// Like InitInstance, CurrentItem and ItemAtIndex, this is hidden from IntelliSense and takes
    /// its output location as a raw address passed by value, so the caller must supply memory of
    /// the right size for the native side to write into.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(12)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    void ItemById([global::System.Runtime.InteropServices.InAttribute] ulong id, [global::System.Runtime.InteropServices.OutAttribute] nint ppElementInfo);

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(13)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    void CurrentItem([global::System.Runtime.InteropServices.OutAttribute] nint ppElementInfo);

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(14)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    void ItemAtIndex([global::System.Runtime.InteropServices.InAttribute] ulong index, [global::System.Runtime.InteropServices.OutAttribute] nint ppElementInfo);

    /// <summary>
    /// InfoAtIndex takes a position and InfoById takes an element key, both ulong, and each returns
    /// a whole EdgeElementInfo by value instead of through a raw address.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(15)]
    global::Melmedex.Common.Interop.HydraMesh.EdgeElementInfo InfoAtIndex([global::System.Runtime.InteropServices.InAttribute] ulong index);

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(16)]
    global::Melmedex.Common.Interop.HydraMesh.EdgeElementInfo InfoById([global::System.Runtime.InteropServices.InAttribute] ulong id);
}
