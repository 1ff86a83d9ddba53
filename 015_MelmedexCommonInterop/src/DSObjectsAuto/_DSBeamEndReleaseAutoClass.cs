/*
 * Exposes a COM coclass, identified by the GUID on the class, as a .NET type whose members are all
 * extern stubs. The runtime forwards each call through the matching member of
 * IDSBeamEndReleaseAuto to the underlying COM object, so no logic runs in managed code. Strings
 * cross as BSTRs, and object-valued members cross as IDispatch pointers wrapped in runtime
 * callable wrappers. The members cover identity and hierarchy, edge and vertex geometry selection,
 * per-axis fixed-or-free translation and rotation, connection behavior, attached comments, figures
 * and images, and string tags.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FCanCreate lets the object be created with new, with the GUID as its class ID.
    /// ClassInterfaceType.None means no class interface is generated, so members are reached
    /// through IDSBeamEndReleaseAuto, and each DispId must match the dispatch ID the COM type uses.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("c073290a-733f-4780-8472-453bad8c4f4f")]
    public class _DSBeamEndReleaseAutoClass : IDSBeamEndReleaseAuto
    {
        /// <summary>
        /// The getter and setter repeat the property's DispId so that late-bound get and put calls
        /// resolve to the same dispatch member; the managed string is converted to and from a BSTR
        /// on every call.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// ID and Class have no setter, so they can only be read from the COM object.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        /// <summary>
        /// Parent and Children come back typed only as object. Callers must cast them to a known
        /// interface or use late binding to reach their members.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        [DispId(10)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }

        /// <summary>
        /// This property has only a setter, so reading it does not compile. The assigned object is
        /// marshaled as an IDispatch pointer; the same holds for VertexGeometrySelection.
        /// </summary>
        [DispId(11)]
        public virtual extern object EdgeGeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(12)]
        public virtual extern object VertexGeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(13)]
        public virtual extern int EdgeComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In] set; }

        [DispId(14)]
        public virtual extern int VertexComponentSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In] set; }

        /// <summary>
        /// CoordinateSystemSelection is unsigned, unlike the int component selections above, so a
        /// negative value cannot be assigned.
        /// </summary>
        [DispId(15)]
        public virtual extern uint CoordinateSystemSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [param: In] set; }

        /// <summary>
        /// Translation and rotation each take one FixedOrFree value per axis. Their DispIds run
        /// from 0x10 (16) to 0x15 (21), and RotationY's decimal 20 is 0x14, so the six IDs are
        /// consecutive.
        /// </summary>
        [DispId(0x10)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.FixedOrFree TranslationX { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] [param: In] set; }

        [DispId(0x11)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.FixedOrFree TranslationY { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [param: In] set; }

        [DispId(0x12)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.FixedOrFree TranslationZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [param: In] set; }

        [DispId(0x13)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.FixedOrFree RotationX { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [param: In] set; }

        [DispId(20)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.FixedOrFree RotationY { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [param: In] set; }

        [DispId(0x15)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.FixedOrFree RotationZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [param: In] set; }

        [DispId(0x16)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSBeamEndReleaseBehavior ConnectionBehavior { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [param: In] set; }

        [DispId(0x17)]
        public virtual extern bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [param: In] set; }

        [DispId(0x18)]
        public virtual extern bool IndependentEdges { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [param: In] set; }

        [DispId(0x19)]
        public virtual extern int NumEdges { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; }

        /// <summary>
        /// Comments, Figures and Images each return an IDispatch object. AddComment, AddFigure and
        /// AddImage below take no arguments and return their result the same way, under DispIds
        /// 0x35 to 0x37 (53 to 55).
        /// </summary>
        [DispId(50)]
        public virtual extern object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x33)]
        public virtual extern object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x34)]
        public virtual extern object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2726, so at the dispatch level they form one property
        /// indexed by an unsigned index, and a negative index cannot be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2726)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2726)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// The tag members use DispIds 0x2722 to 0x2726 (10018 to 10022), the same IDs the beam
        /// tool class uses for its tag members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2723)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2724)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// The tag is passed as a BSTR, and the bool result is marshaled from the COM VARIANT_BOOL
        /// return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2725)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(0x2722)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2722)] get; }

        /// <summary>
        /// BeamCoordinateSystemId is read-only. Its DispId 0x39 is 57, and it is an int, unlike the
        /// uint CoordinateSystemSelection.
        /// </summary>
        [DispId(0x39)]
        public virtual extern int BeamCoordinateSystemId { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)] get; }
    }
}
