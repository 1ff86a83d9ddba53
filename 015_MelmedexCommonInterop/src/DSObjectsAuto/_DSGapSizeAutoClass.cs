/*
 * Wraps a COM class for a gap-size object in the same way as the frequency-group wrapper. Creating
 * it with new activates the CLSID given below. Each extern member forwards to the COM object
 * through IDSGapSizeAuto, with strings passed as BSTRs and objects as IDispatch. Besides the
 * shared identity, comment, figure, image and tag members, it accepts a geometry selection,
 * reports suppression and activity flags, and exposes a mesh-control object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The flags match the frequency-group class: FCanCreate and no generated class interface. The
    /// Guid is a separate CLSID, so each class activates its own COM type.
    /// </summary>
    [ComImport, TypeLibType((short) 2), Guid("a225eba0-1507-4e8f-9799-a7fa763a002a"), ClassInterface((short) 0)]
    public class _DSGapSizeAutoClass : IDSGapSizeAuto
    {
        /// <summary>
        /// DispIds 1 through 8 have the same names and types here as in _DSFrequencyGroupAutoClass,
        /// so late-bound code can reach these members on either object by the same numbers.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }

        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        [DispId(4)]
        public virtual extern object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }

        [DispId(5)]
        public virtual extern object Children { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }

        [DispId(6)]
        public virtual extern object Parameters { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }

        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        /// <summary>
        /// GeometrySelection has only a setter, so managed code cannot read it back; the value is
        /// passed as an IDispatch pointer.
        /// </summary>
        [DispId(10)]
        public virtual extern object GeometrySelection { [param: In, MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] set; }

        /// <summary>
        /// Suppressed is read/write and Active is read-only, and both are typed uint rather than
        /// bool, so callers compare them against numeric values.
        /// </summary>
        [DispId(11)]
        public virtual extern uint Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] set; }

        [DispId(12)]
        public virtual extern uint Active { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

        /// <summary>
        /// The comment, figure and image members do not reuse the frequency group's DispIds (for
        /// example AddComment is 13 here and 21 there), so one dispatch ID cannot reach these
        /// members on both objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        [DispId(14)]
        public virtual extern object Comments { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        [DispId(0x10)]
        public virtual extern object Figures { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] get; }

        /// <summary>
        /// AnsMeshControl returns a bare IDispatch object that callers cast or call late-bound.
        /// </summary>
        [DispId(0x11)]
        public virtual extern object AnsMeshControl { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] get; }

        [DispId(8)]
        public virtual extern object ParameterSet { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }

        [DispId(0x12)]
        public virtual extern object Images { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        /// <summary>
        /// Tag again appears as a get_Tag and set_Tag pair sharing DispId 0x2716, with an unsigned
        /// index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2713)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2715)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(0x2712)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)] get; }
    }
}
