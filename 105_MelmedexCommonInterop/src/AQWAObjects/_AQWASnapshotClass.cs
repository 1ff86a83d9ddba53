/*
 * Gives managed code a typed handle on a COM snapshot object. The ComImport class binds to the
 * coclass with the GUID below, and every member is an extern InternalCall, so the runtime forwards
 * each get, set or call to the COM object and no managed body runs. Most members are declared
 * twice: once as public virtual members and once as explicit IAQWAObjectCommonHelper
 * implementations. Each pair carries the same DispId, so both paths name one COM member. Strings
 * cross the boundary as BSTRs, and the file members copy, capture or remove a file on the COM
 * side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// The GUID picks the COM class to activate, so with ComImport and FCanCreate, new
    /// _AQWASnapshotClass() creates that COM object. ClassInterfaceType.None means no class
    /// interface is generated, so COM sees only the implemented interfaces.
    /// </summary>
    [Guid("3f9f50a5-c1f1-484c-823c-6844c1845d0a")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _AQWASnapshotClass : IAQWASnapshot, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// DispId 51 must stay in step with the explicit helper ID further down, which uses the
        /// same number for the same member.
        /// </summary>
        [DispId(51)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(51)] get; }

        [DispId(52)]
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(52)] get; }

        /// <summary>
        /// Read and write: the getter returns a BSTR and the setter passes the new name in as a
        /// BSTR, only into the COM object.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: MarshalAs(UnmanagedType.BStr)] [param: In]set; }

        [DispId(64)]
        public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(64)] get; }

        [DispId(65)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(65)] get; }

        [DispId(63)]
        public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(63)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Like Name, settable through this public member and through the helper interface, both
        /// under DispId 5.
        /// </summary>
        [DispId(5)]
        public virtual extern string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [param: MarshalAs(UnmanagedType.BStr)] [param: In]set; }

        [DispId(6)]
        public virtual extern string Hash { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [param: MarshalAs(UnmanagedType.BStr)] [param: In]set; }

        /// <summary>
        /// Settable here, but the helper interface's Image is get-only, so code holding only an
        /// IAQWAObjectCommonHelper reference cannot change it.
        /// </summary>
        [DispId(53)]
        public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(53)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(53)] [param: MarshalAs(UnmanagedType.BStr)] [param: In]set; }

        [DispId(54)]
        public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(54)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Returned as a signed int straight from the COM object; the managed side does no range
        /// check.
        /// </summary>
        [DispId(55)]
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(55)] get; }

        [DispId(56)]
        public virtual extern int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(56)] get; }

        /// <summary>
        /// The second argument is marshaled as an IDispatch pointer, so pDisp must be an object COM
        /// can expose through IDispatch; dispid is passed through unchanged.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch)] [In] object pDisp);

        /// <summary>
        /// An enum read and written through DispId 4; the value goes to COM as its underlying
        /// integer.
        /// </summary>
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: In]set; }

        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [param: In]set; }

        [DispId(60)]
        public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(60)] get; }

        [DispId(61)]
        public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(61)] get; }

        [DispId(62)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(62)] get; }

        /// <summary>
        /// The get_ prefix marks a COM parameterized property surfaced as a method: it takes a
        /// dispid and returns that parameter's name as a BSTR.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT, so the result arrives as a
        /// boxed value or COM object the caller must cast.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);

        /// <summary>
        /// Takes no arguments and returns nothing; any effect happens inside the COM object.
        /// </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StateCheck();

        [DispId(101)]
        public virtual extern string Text { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(101)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(101)] [param: MarshalAs(UnmanagedType.BStr)] [param: In]set; }

        [DispId(103)]
        public virtual extern string ImagePath { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(103)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(103)] [param: MarshalAs(UnmanagedType.BStr)] [param: In]set; }

        /// <summary>
        /// The path goes in as a BSTR; any failure surfaces as a COM exception from the call.
        /// </summary>
        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SnapshotCopyFile([In][MarshalAs(UnmanagedType.BStr)] string path);

        /// <summary>
        /// Both the BSTR path and the integer mode pass through untouched; what each mode means is
        /// decided by the COM object.
        /// </summary>
        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CaptureToFile([In][MarshalAs(UnmanagedType.BStr)] string path, [In] int mode);

        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveFile();

        /// <summary>
        /// These explicit implementations are reachable only through an IAQWAObjectCommonHelper
        /// reference and reuse the DispIds of the public members above, so both routes reach the
        /// same COM member.
        /// </summary>
        [DispId(51)]
        extern uint IAQWAObjectCommonHelper.ID { [DispId(51)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(52)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [DispId(52)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] [param: In]set; }

        [DispId(64)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [DispId(64)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(65)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [DispId(65)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(63)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [DispId(63)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] [param: In]set; }

        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] [param: In]set; }

        /// <summary>
        /// Only a getter on the helper path, unlike the public Image, which also has a setter.
        /// </summary>
        [DispId(53)]
        extern string IAQWAObjectCommonHelper.Image { [DispId(53)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(54)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [DispId(54)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(55)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [DispId(55)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(56)]
        extern int IAQWAObjectCommonHelper.PropertiesCount { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Unlike most members, this property carries no DispId and is declared only once, as a
        /// public virtual member.
        /// </summary>
        public virtual extern string Visibility { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In]set; }

        /// <summary>
        /// Same signature and DispId 59 as the public ButtonPress, with pDisp again marshaled as
        /// IDispatch.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch)] [In] object pDisp);

        /// <summary>
        /// Read and write on the helper path as well, matching the public UpdateType under DispId
        /// 4.
        /// </summary>
        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In]set; }

        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In]set; }

        [DispId(60)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [DispId(60)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(61)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [DispId(61)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(62)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [DispId(62)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only uint, like ID, and declared without a DispId attribute.
        /// </summary>
        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
