/*
 * This COM wrapper for a query object holds an IGBABBox in its BBox property and accepts an
 * IGBAQueryVisitor. It shares the Accept pair of the other query classes here and the Clsid,
 * SaveTo and ResumeFrom members of the IGBAObject classes.
 */
namespace Melmedex.Common.Interop.GBACore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType((short)2), ClassInterface((short)0), Guid("80723A8A-D320-4F62-AA2C-C5873B06B5DF")]
    public class _GBAWithinBBoxQueryClass : IGBAQuery, IGBAWithinBBoxQuery, IGBAObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
        /// <summary>
        /// This explicit IGBAQuery implementation is reached through an IGBAQuery reference, while
        /// the public Accept serves calls made on the class type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IGBAQuery.Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);

        /// <summary>
        /// The box travels as a COM interface pointer in both directions, out of the getter and
        /// into the setter.
        /// </summary>
        public virtual extern IGBABBox BBox { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        public virtual extern Guid Clsid { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveTo([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
    }
}
