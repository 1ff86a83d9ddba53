/*
 * Wraps a COM coclass so that managed code can create it and call it through two interfaces,
 * IAQWAResultsTimeHistoryMotions and IAQWAObjectCommonHelper. None of the members has a managed
 * body: each is an extern that the runtime binds to the COM object, so each read, write or call
 * goes out to the native side. The public members and the explicit IAQWAObjectCommonHelper members
 * share DispIds, so both routes reach the same dispatch entries. Nothing is stored on the managed
 * side, so two reads of a property may return different values if the native object changes in
 * between.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes `new _AQWAResultsTimeHistoryMotionsClass()` create the native
    /// object from that class identifier, and FCanCreate marks the coclass as creatable.
    /// ClassInterfaceType.None means no class interface is generated, so COM clients see only the
    /// two listed interfaces. The Guid must match the native registration, or creating the object
    /// fails at run time.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("af4aed77-4270-434c-aaa7-74ec176da984"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _AQWAResultsTimeHistoryMotionsClass : IAQWAResultsTimeHistoryMotions, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// The ID getter and the explicit IAQWAObjectCommonHelper.ID getter further down share the
        /// same DispId, so both ask the native object for the same value. The same pairing holds
        /// for Class, Name and the other shared helper members.
        /// </summary>
        [DispId(0x33)]
        public virtual extern uint ID { [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x34)]
        public virtual extern KAQWAClassID Class { [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Strings cross the boundary as BSTRs in both directions. The setter's In marshalling
        /// sends the managed string to the native object, and the getter returns a newly marshalled
        /// managed string.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x40)]
        public virtual extern bool IsPropagated { [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x41)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x41)] get; }
        [DispId(0x3f)]
        public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        public virtual extern string NameSuffix { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// The set accessor is declared before the get accessor here. C# accepts either order, and
        /// binding goes by the DispId on each accessor rather than by where it is written.
        /// </summary>
        [DispId(6)]
        public virtual extern string Hash { [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Through this public member Image can be read and written. The explicit
        /// IAQWAObjectCommonHelper.Image declares only a getter, so code that holds the object as
        /// that interface can read the image but cannot set it.
        /// </summary>
        [DispId(0x35)]
        public virtual extern string Image { [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x36)]
        public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x37)]
        public virtual extern int ChildrenCount { [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x38)]
        public virtual extern int PropertiesCount { [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// The pDisp argument is marshalled as an IDispatch pointer, so the object passed in has to
        /// be exposable to COM through IDispatch. The dispid argument is passed by value as a plain
        /// int.
        /// </summary>
        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] [param: In] set; }
        /// <summary>
        /// The get_ prefix and the single int argument show a parameterized read exposed as an
        /// ordinary method. The dispid is sent unchanged and a BSTR comes back as a managed string.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        /// <summary>
        /// Takes the same kind of dispid argument as get_ParamNameByDispid and returns a KAQWAType
        /// from the native side. Which values are valid depends entirely on the native object.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);
        [DispId(60)]
        public virtual extern KAQWAIconState UptoDateState { [DispId(60), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x3d)]
        public virtual extern bool IsAnalysisSpecific { [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x3e)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e)] get; }
        /// <summary>
        /// The return is marshalled as a VARIANT (UnmanagedType.Struct), so the managed caller gets
        /// an object whose run-time type depends on what the native side puts in the variant.
        /// Callers must cast or check it before use.
        /// </summary>
        [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);
        [DispId(0x51), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearResults();
        /// <summary>
        /// IsAnimating is read and written under one DispId, so a value that is set can be read
        /// back only as far as the native object keeps it.
        /// </summary>
        [DispId(0x7b)]
        public virtual extern bool IsAnimating { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7b)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7b)] [param: In] set; }
        /// <summary>
        /// This and the members below are explicit implementations of IAQWAObjectCommonHelper. They
        /// run only when the object is used through that interface, and they are not virtual, so a
        /// subclass cannot override them the way it can override the public members.
        /// </summary>
        [DispId(0x33)]
        extern uint IAQWAObjectCommonHelper.ID { [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x34)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)] get; }
        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x40)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x41)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x41)] get; }
        [DispId(0x3f)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash { [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Only a getter is declared for Image through this interface, so an assignment through
        /// IAQWAObjectCommonHelper does not compile. Writes have to go through the public Image
        /// property.
        /// </summary>
        [DispId(0x35)]
        extern string IAQWAObjectCommonHelper.Image { [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x36)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x37)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x38)]
        extern int IAQWAObjectCommonHelper.PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38)] get; }
        /// <summary>
        /// Visibility carries no DispId attribute, unlike the members around it, and its setter has
        /// In without a BStr MarshalAs on the parameter. Its getter still returns a BSTR.
        /// </summary>
        public virtual extern string Visibility { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3b)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] [param: In] set; }
        [DispId(60)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(60)] get; }
        [DispId(0x3d)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3d)] get; }
        [DispId(0x3e)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e)] get; }
        /// <summary>
        /// ParentID is a public, read-only, virtual extern getter with no DispId attribute and no
        /// counterpart among the explicit IAQWAObjectCommonHelper members.
        /// </summary>
        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
}
