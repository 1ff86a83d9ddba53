/*
 * Wraps a creatable COM object for a support group so managed code can call it through the
 * IDSAMSupportGroupAuto interface. Each member is an extern InternalCall stub with no managed
 * body, so the runtime forwards every call to the native object by its DispId. Strings cross as
 * BSTRs, and most related objects come back as untyped IDispatch objects. A failing HRESULT from
 * the native side surfaces as a managed exception, because no member uses PreserveSig.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Creating this class with new makes the runtime instantiate the COM class registered under
    /// this Guid, which FCanCreate marks as creatable. ClassInterfaceType.None generates no class
    /// interface, so COM clients reach these members only through the implemented interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, Guid("9e7d5b0a-6200-4bcc-bdbf-6d697c73cb6c"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSAMSupportGroupAutoClass : IDSAMSupportGroupAuto
    {
        /// <summary>
        /// The getter returns a BSTR, which the marshaler turns into a managed string. The setter
        /// copies the managed string into a BSTR for an inbound-only call.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        /// <summary>
        /// Parent and Children come back as plain object wrapping an IDispatch, so callers must
        /// cast them or bind late before using any member.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(7)]
        public virtual extern eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2716, so late-bound clients see them as a single
        /// indexed Tag property keyed by a uint index. TagCount reports how many tags exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse identify a tag by its string value, not by its
        /// index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2713)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2715)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(0x2712)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)] get; }

        /// <summary>
        /// AddComment, AddFigure and AddImage return the newly created child as an IDispatch
        /// object. The Comments, Figures and Images properties below expose the matching
        /// collections in the same untyped form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        [DispId(15)]
        public virtual extern object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x10)]
        public virtual extern object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x11)]
        public virtual extern object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x12)]
        public virtual extern DSGeometryDefineByType GeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [param: In] set; }

        /// <summary>
        /// GeometrySelection has only a setter, so a selection can be assigned but never read back
        /// through this wrapper.
        /// </summary>
        [DispId(0x13)]
        public virtual extern object GeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(20)]
        public virtual extern int ComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [param: In] set; }

        [DispId(0x15)]
        public virtual extern double HangAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [param: In] set; }

        [DispId(0x16)]
        public virtual extern double ZDist { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [param: In] set; }

        /// <summary>
        /// The progress argument and the result are marshaled as vtable interfaces, not IDispatch.
        /// A caller therefore gets a typed IAnsIDispColl and can pass its own IAnsProgress
        /// implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsIDispColl DetectElementFaces([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        [DispId(0x18)]
        public virtual extern DSAMSupportGroupDetectOutputType OutputType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [param: In] set; }

        [DispId(0x19)]
        public virtual extern DSAMSupportGroupDetectGroupType OutputGroupType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] [param: In] set; }

        /// <summary>
        /// This method takes no arguments and returns nothing, so its effect is visible only
        /// through the state of the native object. The same holds for Clean below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        public virtual extern void MigrateAutomaticSupportsMap();
        [DispId(0x1b)]
        public virtual extern bool GenerateOnRemesh { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        public virtual extern void Clean();
        [DispId(0x1d)]
        public virtual extern bool ImportedFromCAD { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] [param: In] set; }
    }
}
