/*
 * Declares a managed proxy for a COM point-force object, so .NET code can create it and read or
 * set its values through the COM server that implements it. Every member is an extern stub that
 * the runtime forwards to the native object, and none has managed code. The public virtual members
 * serve the IAQWAPointForce path. A second, explicit block serves callers holding an
 * IAQWAObjectCommonHelper reference. Both blocks give the shared members the same DispIds, so
 * either path reaches the same native property.
 */
namespace Melmedex.Common.Interop.AQWAObjects;

using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// ComImport ties this class to the COM class whose CLSID is the Guid, so constructing it with new
/// creates the native object through COM, and this fails with a COMException when that class is not
/// registered. ClassInterfaceType.None means no class interface is generated, so callers work
/// through the two implemented interfaces.
/// </summary>
[ComImport, Guid("b5cd24e1-9109-4486-9ddd-9e7e5288b24e"), ClassInterface(ClassInterfaceType.None), TypeLibType((short) 2)]
public class _AQWAPointForceClass : IAQWAPointForce, IAQWAObjectCommonHelper
{
    /// <summary>
    /// DispId is the dispatch identifier that late-bound IDispatch callers use to reach this
    /// member. It must match the value in the COM type library, or such calls reach a different
    /// member or fail.
    /// </summary>
    [DispId(51)]
    public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] get; }
    [DispId(52)]
    public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; }
    /// <summary>
    /// Strings cross as BSTR in both directions, and the interop marshaller does the allocation and
    /// release. Because the default signature translation applies, a failing HRESULT from any
    /// getter or setter is raised as an exception and not returned.
    /// </summary>
    [DispId(1)]
    public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    [DispId(64)]
    public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] get; }
    [DispId(65)]
    public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] get; }
    [DispId(63)]
    public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    [DispId(5)]
    public virtual extern string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    [DispId(6)]
    public virtual extern string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    [DispId(53)]
    public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    [DispId(54)]
    public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    [DispId(55)]
    public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] get; }
    [DispId(56)]
    public virtual extern int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] get; }
    [DispId(2)]
    public virtual extern string Visibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
    /// <summary>
    /// pDisp is passed to the native side as an IDispatch pointer. The dispid argument is a
    /// dispatch identifier supplied by the caller, not this member's own DispId of 59.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(59)]
    public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
    [DispId(4)]
    public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
    [DispId(7)]
    public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }
    [DispId(60)]
    public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }
    [DispId(61)]
    public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] get; }
    [DispId(62)]
    public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] get; }
    /// <summary>
    /// The get_ prefix and the int argument make this an accessor for an indexed COM property,
    /// keyed by another member's dispatch identifier and returning a BSTR name.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string get_ParamNameByDispid([In] int dispid);
    /// <summary>
    /// Same dispid-keyed lookup as the previous method, returning a KAQWAType value in place of a
    /// name.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
    public virtual extern KAQWAType get_UnitType([In] int dispid);
    /// <summary>
    /// UnmanagedType.Struct on an object return means the native side hands back a VARIANT, which
    /// the marshaller turns into the matching managed object. Callers must cast the result
    /// themselves.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(57)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object get_Children([In] int i);
    /// <summary>
    /// The members for the point force itself start at DispId 101, above the 1 to 65 range used by
    /// the common-object members before them.
    /// </summary>
    [DispId(101)]
    public virtual extern string AppPos { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] [param: In] set; }
    /// <summary>
    /// The enum values cross as plain integers, so the managed enum must keep the same numeric
    /// values as the native enumeration.
    /// </summary>
    [DispId(102)]
    public virtual extern KAQWAPointLoadBehaviour Behaviour { [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] [param: In] set; }
    [DispId(103)]
    public virtual extern KAQWAPointLoadDefinition Definition { [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] [param: In] set; }
    /// <summary>
    /// Doubles pass directly as native doubles, with no conversion.
    /// </summary>
    [DispId(104)]
    public virtual extern double Magnitude { [MethodImpl(MethodImplOptions.InternalCall), DispId(104)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(104)] [param: In] set; }
    [DispId(105)]
    public virtual extern string DirVertex { [MethodImpl(MethodImplOptions.InternalCall), DispId(105)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(105)] [param: In] set; }
    /// <summary>
    /// CompX, CompY, CompZ, CompDir, Magnitude and DirVertex are each read or written by a separate
    /// dispatch call. This wrapper keeps nothing consistent between them, so any coupling is
    /// decided by the COM object.
    /// </summary>
    [DispId(106)]
    public virtual extern double CompX { [MethodImpl(MethodImplOptions.InternalCall), DispId(106)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(106)] [param: In] set; }
    [DispId(107)]
    public virtual extern double CompY { [MethodImpl(MethodImplOptions.InternalCall), DispId(107)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(107)] [param: In] set; }
    [DispId(108)]
    public virtual extern double CompZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(108)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(108)] [param: In] set; }
    [DispId(109)]
    public virtual extern KAQWAPointLoadDirectionAxes CompDir { [MethodImpl(MethodImplOptions.InternalCall), DispId(109)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(109)] [param: In] set; }
    /// <summary>
    /// Takes no arguments and returns nothing. Its only visible outcome here is an exception when
    /// the native call reports a failing HRESULT.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
    public virtual extern void StateCheck();
    /// <summary>
    /// Explicit implementations serve callers that hold an IAQWAObjectCommonHelper reference. They
    /// reuse the DispIds of the public members above so that both interfaces reach the same native
    /// property. Changing an id in one block without the other would send the two paths to
    /// different members.
    /// </summary>
    [DispId(51)]
    extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] get; }
    [DispId(52)]
    extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; }
    [DispId(1)]
    extern string IAQWAObjectCommonHelper.Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    [DispId(64)]
    extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] get; }
    [DispId(65)]
    extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] get; }
    [DispId(63)]
    extern string IAQWAObjectCommonHelper.LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    [DispId(5)]
    extern string IAQWAObjectCommonHelper.NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    [DispId(6)]
    extern string IAQWAObjectCommonHelper.Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    /// <summary>
    /// Through this interface Image is read-only, while the public property above also has a
    /// setter.
    /// </summary>
    [DispId(53)]
    extern string IAQWAObjectCommonHelper.Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    [DispId(54)]
    extern string IAQWAObjectCommonHelper.SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    [DispId(55)]
    extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] get; }
    [DispId(56)]
    extern int IAQWAObjectCommonHelper.PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] get; }
    [DispId(2)]
    extern string IAQWAObjectCommonHelper.Visibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
    [MethodImpl(MethodImplOptions.InternalCall), DispId(59)]
    extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
    [DispId(4)]
    extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
    [DispId(7)]
    extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }
    [DispId(60)]
    extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }
    [DispId(61)]
    extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] get; }
    [DispId(62)]
    extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] get; }
    /// <summary>
    /// ParentID is a read-only uint declared only on the class, with no DispId attribute, and it
    /// has no counterpart in the explicit IAQWAObjectCommonHelper block.
    /// </summary>
    public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
}
