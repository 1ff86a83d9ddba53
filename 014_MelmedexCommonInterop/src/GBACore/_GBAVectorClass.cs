/*
 * This COM wrapper exposes three readable and writable double components X, Y and Z and a
 * read-only AsString text form. It also has the Clsid, SaveTo and ResumeFrom members that each
 * IGBAObject class here carries, and every accessor is extern and reaches the native instance the
 * runtime creates from the Guid.
 */
namespace Melmedex.Common.Interop.GBACore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType((short)2), ClassInterface((short)0), Guid("7CB71583-5ADD-462E-BA06-75B9029A9428")]
    public class _GBAVectorClass : IGBAVector, IGBAObject
    {
        public virtual extern double X { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        public virtual extern double Y { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        public virtual extern double Z { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// No setter is declared, so this text form can only be read, and the BSTR is converted to
        /// a .NET string on return.
        /// </summary>
        public virtual extern string AsString { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        public virtual extern Guid Clsid { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveTo([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
    }
}
