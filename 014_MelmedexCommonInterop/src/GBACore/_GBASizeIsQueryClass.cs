/*
 * Each member is extern and is forwarded by the runtime's COM interop to the native object whose
 * CLSID is the Guid, which is created when the class is constructed with new. It holds three
 * settable values (two doubles and an int), a read-only Clsid, a visitor-based Accept, and the
 * SaveTo/ResumeFrom pair that takes an IAnsMultiplatformStream interface pointer.
 */
namespace Melmedex.Common.Interop.GBACore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType((short)2), ClassInterface((short)0), Guid("645A5EF6-BE14-47C9-8D34-0D91B63C712A")]
    public class _GBASizeIsQueryClass : IGBAQuery, IGBASizeIsQuery, IGBAObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
        /// <summary>
        /// This is the explicit IGBAQuery implementation, so calls made through an IGBAQuery
        /// reference land here, while calls on the class type use the public Accept above. Both are
        /// extern and reach the same native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IGBAQuery.Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);

        public virtual extern double Value { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        public virtual extern double Tolerance { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        public virtual extern int Dimension { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        public virtual extern Guid Clsid { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveTo([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
    }
}
