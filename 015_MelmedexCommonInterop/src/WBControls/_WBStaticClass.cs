/*
 * Declares the managed proxy for a COM static control that implements both IWBStatic and
 * IWBProvideInternalID on one object, so a caller holding an instance can use it as either
 * interface. Every member is an extern InternalCall stub forwarded to the native coclass, with no
 * managed logic. Type, Name, ID and hWnd are getter-only, while caption, visibility, alignment,
 * tag and styling can be read and written.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None generates no class interface, so callers reach members only through
    /// the two listed interfaces. The GUID selects the native class that `new` activates.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("1980D400-AE05-4A7C-AA82-0E047C6E9458")]
    public class _WBStaticClass : IWBStatic, IWBProvideInternalID
    {
        [DispId(1)]
        public virtual extern WindowType Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        [DispId(2)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(3)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        [DispId(4)]
        public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(5)]
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void Refresh();
        /// <summary>
        /// The font comes back as an IDispatch pointer typed as object. A caller must use late
        /// binding, or cast to a known interface, to read its properties.
        /// </summary>
        [DispId(7)]
        public virtual extern object Font { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(8)]
        public virtual extern bool Visible { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; }

        [DispId(9)]
        public virtual extern IntPtr hWnd { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; }

        [DispId(10)]
        public virtual extern AlignmentType Alignment { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }

        /// <summary>
        /// UnmanagedType.Struct marshals the object as a VARIANT. Only values convertible to a
        /// VARIANT can be stored, and on reading, the native variant type decides the managed type
        /// returned.
        /// </summary>
        [DispId(11)]
        public virtual extern object Tag { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(12)]
        public virtual extern AppearanceStyle Appearance { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

        [DispId(13)]
        public virtual extern BorderStyle BorderStyle { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In] set; }

        [DispId(14)]
        public virtual extern IWBRect ClientRect { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(15)]
        public virtual extern IWBRect WindowRect { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// This is the only member here without a DispId, and it carries no attributes of its own.
        /// It is readable and writable, and its value is held by the native object.
        /// </summary>
        public virtual extern int InternalID { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
