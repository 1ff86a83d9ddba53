/*
 * Exposes a COM object as a managed class whose members are all extern InternalCall stubs, so the
 * runtime forwards each property get, property set and method call to the COM coclass named by the
 * GUID. Strings cross the boundary as BSTRs, and most returned objects come back as IDispatch
 * references held in plain object, so callers use late binding or cast them to a known interface.
 * The class holds no managed fields, so any shared state or needed order of calls lives inside the
 * COM object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSObjectTypes;

    /// <summary>
    /// ComImport with this GUID lets `new` create the coclass through COM; TypeLibType 2 is
    /// TypeLibTypeFlags.FCanCreate, and ClassInterface 0 is ClassInterfaceType.None, so no class
    /// interface is generated and the members are reached through IDSPartTransformGroupAuto.
    /// </summary>
    [ComImport, TypeLibType((short) 2), Guid("41d46de6-05f2-478e-bb67-a25fab3c7018"), ClassInterface((short) 0)]
    public class _DSPartTransformGroupAutoClass : IDSPartTransformGroupAuto
    {
        /// <summary>
        /// The getter and setter share DispId 1; the setter turns the managed string into a BSTR
        /// that is passed in only.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        public virtual extern int ID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        public virtual extern int Class { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The object comes back as an IDispatch pointer wrapped in object, and a null COM pointer
        /// arrives as null.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        public virtual extern object Children { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(6)]
        public virtual extern object Parameters { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The enum is marshaled as its underlying integer value.
        /// </summary>
        [DispId(7)]
        public virtual extern DSObjectTypes.eObjectState State { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        [DispId(12)]
        public virtual extern object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(13)]
        public virtual extern object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(8)]
        public virtual extern object ParameterSet { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(15)]
        public virtual extern object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// Like the other bool members here, this uses the default COM interop marshaling for bool.
        /// </summary>
        [DispId(0x11)]
        public virtual extern bool ShowAnnotations { [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2716, so together they act as the accessor pair of
        /// one indexed property keyed by an unsigned index, while TagCount (0x2712) reports how
        /// many tags there are.
        /// </summary>
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse take the tag text itself as a BSTR, so they look
        /// tags up by string value rather than by index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2713)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2715)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(0x2712)]
        public virtual extern uint TagCount { [DispId(0x2712), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(14)]
        public virtual extern object PartTransforms { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddPartTransform();

        /// <summary>
        /// The id here is a signed int, while the per-transform queries below take an unsigned
        /// transformId.
        /// </summary>
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PerformAllTransforms(int id);
        [DispId(0x13)]
        public virtual extern bool TransformMesh { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get; [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Returns the parts for one transform as an IDispatch object, selected by the unsigned
        /// transformId.
        /// </summary>
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_PartsToTransform([In] uint transformId);
        /// <summary>
        /// piSelectMg is marshaled as IDispatch, so the argument must be an object the marshaler
        /// can expose through that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddPartTransformFromSm([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMg);
        /// <summary>
        /// before, after and scopedParts are IDispatch references passed by ref and marked In, and
        /// original is passed by value as a single signed byte.
        /// </summary>
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void get_TransformData([In] uint transformId, [In, MarshalAs(UnmanagedType.IDispatch)] ref object before, [MarshalAs(UnmanagedType.IDispatch), In] ref object after, [MarshalAs(UnmanagedType.IDispatch), In] ref object scopedParts, [In] sbyte original);
        [DispId(0x19)]
        public virtual extern bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] [param: In] set; }

        /// <summary>
        /// Takes a transformId by value and scopedParts as a ref IDispatch marked In, and returns
        /// its result as an IDispatch object.
        /// </summary>
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_AllTransformData([In] uint transformId, [In, MarshalAs(UnmanagedType.IDispatch)] ref object scopedParts);
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddPartTransformFromSelectedItemsInTree();

        [DispId(0x1c)]
        public virtual extern bool RegenerateContacts { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] [param: In] set; }

        /// <summary>
        /// Uses the same pattern as get_TransformData, with a single transforms reference passed by
        /// ref and marked In.
        /// </summary>
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void get_OriginalTransformData([In] uint transformId, [In, MarshalAs(UnmanagedType.IDispatch)] ref object transforms);
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_ShowWarningMessage([In] uint transformId);
        /// <summary>
        /// This call takes no arguments and returns nothing, so its whole effect happens inside the
        /// COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        public virtual extern void RefreshAssemblyUpdate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        public virtual extern bool HasMeshReadOnlyScoping();
        /// <summary>
        /// Like RefreshAssemblyUpdate, this is a parameterless void call whose effect happens
        /// entirely inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformMeshIfRequired();
    }
}
