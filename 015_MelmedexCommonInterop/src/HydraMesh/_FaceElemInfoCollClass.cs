/*
 * Wraps a COM collection of FaceElementInfo records. It implements both IFaceElemInfoColl and
 * IBaseInfoColl and forwards every member to the object. Records go in through Insert, are looked
 * up by a ulong id or position, are removed by id, and are walked through IterReset, IterNext,
 * IsIterValid and CurrentItem. None of those cursor methods takes or returns a position, so the
 * cursor lives inside the COM object and is shared by everyone using one instance. Lookups come in
 * two forms: one writes through a caller-supplied pointer, the other returns the struct by value.
 */
namespace Melmedex.Common.Interop.HydraMesh;

using System.Runtime.InteropServices;


[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.GuidAttribute("0e7c962d-8e95-447e-9163-dfe6b582d4d5")]
[global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
public class _FaceElemInfoCollClass : global::Melmedex.Common.Interop.HydraMesh.IFaceElemInfoColl, global::Melmedex.Common.Interop.HydraMesh.IBaseInfoColl
{
    /// <summary>
    /// Count is a method here, not a property, and it returns a ulong. It compares directly with
    /// the ulong indexes that ItemAtIndex and InfoAtIndex take.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern ulong Count();
    /// <summary>
    /// Remove takes an id, not a position. Ids and positions are both ulong, so passing one where
    /// the other is expected still compiles.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    public virtual extern void Remove([global::System.Runtime.InteropServices.InAttribute()] ulong id);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    public virtual extern void Clear();
    /// <summary>
    /// Takes and returns nothing, so the only state it can act on is the cursor held by the COM
    /// object.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    public virtual extern void IterReset();
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    public virtual extern void IterNext();
    /// <summary>
    /// Validity comes back as an int through an out parameter rather than as a bool return value.
    /// Its values are set by the COM object.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    public virtual extern void IsIterValid([global::System.Runtime.InteropServices.OutAttribute()] out int isValid);
    /// <summary>
    /// The id list arrives as an IAnsMINTColl through an out interface parameter and is wrapped for
    /// managed use.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(7)]
    public virtual extern void IdList([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl idList);
    /// <summary>
    /// Hidden from editor completion lists. OutAttribute on a by-value IntPtr does not make the
    /// pointer itself by-reference. The callee receives the address the caller passes and writes
    /// through it, so the caller must supply memory for the result and keep it valid for the call.
    /// ItemById, CurrentItem and ItemAtIndex work the same way. DispIds 8 and 9 are skipped before
    /// this member, and late-bound callers depend on the exact numbers.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(10)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public virtual extern void InitInstance([global::System.Runtime.InteropServices.InAttribute()] ulong id, [global::System.Runtime.InteropServices.OutAttribute()] global::System.IntPtr ppElementInfo);
    /// <summary>
    /// The struct is passed by reference, with In marking it as input to the call. Because of the
    /// ref, the argument must be an assignable variable, not a literal or property value.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(11)]
    public virtual extern void Insert([global::System.Runtime.InteropServices.InAttribute()] ref global::Melmedex.Common.Interop.HydraMesh.FaceElementInfo pElementInfo);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(12)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public virtual extern void ItemById([global::System.Runtime.InteropServices.InAttribute()] ulong id, [global::System.Runtime.InteropServices.OutAttribute()] global::System.IntPtr ppElementInfo);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(13)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public virtual extern void CurrentItem([global::System.Runtime.InteropServices.OutAttribute()] global::System.IntPtr ppElementInfo);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(14)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public virtual extern void ItemAtIndex([global::System.Runtime.InteropServices.InAttribute()] ulong index, [global::System.Runtime.InteropServices.OutAttribute()] global::System.IntPtr ppElementInfo);
    /// <summary>
    /// Unlike ItemAtIndex, this returns the FaceElementInfo by value, so no caller-owned buffer or
    /// pointer is involved. InfoById below does the same for a ulong id.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(15)]
    public virtual extern global::Melmedex.Common.Interop.HydraMesh.FaceElementInfo InfoAtIndex([global::System.Runtime.InteropServices.InAttribute()] ulong index);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(16)]
    public virtual extern global::Melmedex.Common.Interop.HydraMesh.FaceElementInfo InfoById([global::System.Runtime.InteropServices.InAttribute()] ulong id);
}
