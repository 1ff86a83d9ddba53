/*
 * Wraps a COM coclass that implements IDSJobProgressMap, exposing its name, numeric ID and Class,
 * its job connections and a ClearAll method. As in the connection wrapper, every member is an
 * extern InternalCall that the runtime routes to the COM object by its DispId.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// C#-wrapper of _DSJobProgressMapClass.
    /// </summary>
    [ComImport, TypeLibType(2), ClassInterface((short) 0), Guid("51FA5004-A98C-472A-AD91-A656E73254C3")]
    public class _DSJobProgressMapClass : IDSJobProgressMap
    {
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        /// <summary>
        /// The items come back as an IAnsIDispColl, not as a collection typed to the job connection
        /// interface.
        /// </summary>
        [DispId(10)]
        public virtual extern IAnsIDispColl JobConnections { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The COM object alone decides what ClearAll removes, because it takes no arguments and
        /// returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern void ClearAll();
    }
}
