/*
 * This COM wrapper for a query object holds an IGBASphere in its Sphere property and accepts an
 * IGBAQueryVisitor. It shares the Accept pair of the other query classes here and the Clsid,
 * SaveTo and ResumeFrom members of the IGBAObject classes.
 */
namespace Melmedex.Common.Interop.GBACore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType((short)2), ClassInterface((short)0), Guid("025100EA-AD89-46E3-B123-BB699259472C")]
    public class _GBAWithinSphereQueryClass : IGBAQuery, IGBAWithinSphereQuery, IGBAObject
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
        /// This takes an IGBASphere interface pointer, which _GBASphereClass in this namespace
        /// implements, so such an instance can be assigned here.
        /// </summary>
        public virtual extern IGBASphere Sphere { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        public virtual extern Guid Clsid { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveTo([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
    }
}
