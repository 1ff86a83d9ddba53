/*
 * Declares a managed wrapper for a COM class: creating _AQWAFixedPointGroupClass with new makes
 * the runtime create the COM object registered under the Guid attribute, and every member is an
 * extern stub whose call the runtime forwards to that object. Most members appear twice, once as a
 * public virtual member and once as an explicit IAQWAObjectCommonHelper implementation, and both
 * copies carry the same DispId, so callers through either route and late-bound IDispatch callers
 * all reach the same COM member. The class has no fields, so every read or write goes to the COM
 * object.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so COM clients
    /// see only the implemented interfaces. FCanCreate marks the type as creatable.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("7859a36c-3713-4950-bee3-c7c12f52b97a")]
    public class _AQWAFixedPointGroupClass : IAQWAFixedPointGroup, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// dispid is passed through unchanged, and pDisp is marshalled as an IDispatch pointer, so
        /// the object passed must be usable through IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// Takes and returns nothing, so whatever check it runs can only show its result through
        /// the COM object's own state or through an exception raised from a failed HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)]
        public virtual extern void StateCheck();
        /// <summary>
        /// This copy is reached only through an IAQWAObjectCommonHelper reference. Because it
        /// shares DispId 19 with the public method, both map to the same COM member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// The return is marshalled as a VARIANT (UnmanagedType.Struct on object), so the caller
        /// gets a boxed value or a COM object wrapper and must cast it. It is a plain method taking
        /// an index, not a C# indexer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);

        /// <summary>
        /// Read-only, and nothing is cached in managed code, so each read asks the COM object
        /// again.
        /// </summary>
        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(11)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

        /// <summary>
        /// Explicit copy for IAQWAObjectCommonHelper callers; the same rule of shared DispIds
        /// applies to each explicit copy below.
        /// </summary>
        [DispId(11)]
        extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

        [DispId(12)]
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

        [DispId(12)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

        [DispId(0x15)]
        public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }

        [DispId(0x15)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }

        [DispId(0x16)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; }

        [DispId(0x16)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; }

        [DispId(0x19)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; }

        [DispId(0x19)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; }

        [DispId(0x18)]
        public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; }

        [DispId(0x18)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; }

        /// <summary>
        /// The BSTR from COM is converted to a managed string, and the marshaller frees the native
        /// string.
        /// </summary>
        [DispId(0x17)]
        public virtual extern string LinkedItemName { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] get; }

        [DispId(0x17)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] get; }

        /// <summary>
        /// The public Image has a setter, but the IAQWAObjectCommonHelper copy below has only a
        /// getter. Setting Image therefore works through the class but not through an
        /// IAQWAObjectCommonHelper reference.
        /// </summary>
        [DispId(13)]
        public virtual extern string Image { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [param: In, MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(13)] set; }

        [DispId(13)]
        extern string IAQWAObjectCommonHelper.Image { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; }

        [DispId(15)]
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

        [DispId(15)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

        /// <summary>
        /// Hash can be read and written through both the class and IAQWAObjectCommonHelper. Values
        /// cross as BSTRs in both directions.
        /// </summary>
        [DispId(6)]
        public virtual extern string Hash { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [param: In, MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }

        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [param: In, MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }

        [DispId(1)]
        public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [param: In, MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }

        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [param: In, MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }

        [DispId(5)]
        public virtual extern string NameSuffix { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [param: In, MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }

        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [param: In, MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }

        [DispId(14)]
        public virtual extern string SelectedImage { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }

        [DispId(14)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }

        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [param: In][MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; }

        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [param: In][MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; }

        /// <summary>
        /// The enum crosses the COM boundary as its underlying integer, so any value the COM side
        /// returns is accepted, even one not named in KAQWAUpdateType.
        /// </summary>
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [param: In][MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }

        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [param: In][MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }

        [DispId(20)]
        public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }

        [DispId(20)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }

        /// <summary>
        /// Visibility is read as a BSTR. The setter's parameter is marked [In] only, so the COM
        /// side does not write it back.
        /// </summary>
        [DispId(2)]
        public virtual extern string Visibility { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [param: In][MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }

        [DispId(2)]
        extern string IAQWAObjectCommonHelper.Visibility { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [param: In][MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }
        /// <summary>
        /// PropertiesCount has no IAQWAObjectCommonHelper copy in this class.
        /// MethodCodeType.Runtime, like InternalCall, means the runtime supplies the getter's body.
        /// </summary>
        [DispId(56)]
        public virtual extern int PropertiesCount { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    }
}
