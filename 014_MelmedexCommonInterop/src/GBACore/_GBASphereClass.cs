/*
 * This COM wrapper exchanges Center as an IGBAPoint interface pointer and Radius as a double, and
 * each accessor is forwarded by the runtime to the native instance created from the Guid.
 */
namespace Melmedex.Common.Interop.GBACore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType((short)2), ClassInterface((short)0), Guid("6F380240-AA0C-4B30-9B7E-EDC83D371046")]
    public class _GBASphereClass : IGBASphere, IGBAObject
    {
        public virtual extern IGBAPoint Center { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        public virtual extern double Radius { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// No setter is declared, so the text can only be read, and the native BSTR is converted to
        /// a .NET string on return.
        /// </summary>
        public virtual extern string AsString { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Clsid, SaveTo and ResumeFrom recur in each class here that lists IGBAObject, and SaveTo
        /// and ResumeFrom both take an IAnsMultiplatformStream interface pointer.
        /// </summary>
        public virtual extern Guid Clsid { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveTo([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
    }
}
