/*
 * Exposes a COM coclass that implements IDSJobConnection as four read-only string properties and a
 * collection of ids. The class is ComImport and every member is an extern InternalCall, so each
 * property get is forwarded by the runtime to the COM object, and no managed logic runs here.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// C#-wrapper of _DSJobConnectionClass.
    /// </summary>
    [ComImport, TypeLibType(2), ClassInterface((short) 0), Guid("0EAFD071-B785-4B71-A2C3-362015D5E88D")]
    public class _DSJobConnectionClass : IDSJobConnection
    {
        /// <summary>
        /// Each DispId must match the COM member's dispatch id; changing a number makes the getter
        /// call a different member. The BStr return is marshaled into a managed string.
        /// </summary>
        [DispId(10)]
        public virtual extern string Descriptor { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(11)]
        public virtual extern string Server { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(12)]
        public virtual extern string Session { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(13)]
        public virtual extern string Job { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// The result is marshaled as a COM interface and typed as IAnsUINTColl.
        /// </summary>
        [DispId(14)]
        public virtual extern IAnsUINTColl AffectedIds { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
