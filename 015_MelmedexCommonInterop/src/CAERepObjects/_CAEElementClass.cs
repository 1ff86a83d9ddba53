/*
 * Exposes a creatable COM element object with three read-only members: an integer Id, its
 * ICAENodes collection and an integer Type. Each getter is extern, forwarded through ICAEElement,
 * and carries the same DispId as its property for IDispatch access.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;


    /// <summary>
    ///     The coclass _CAEElementClass represents COM component CAEElement.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("c586d244-f4e3-40b8-90f3-688a23261857")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEElementClass : ICAEElement {
        [DispId(1)]
        public virtual extern int Id {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        public virtual extern ICAENodes Nodes {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Type is returned as a plain int, with no enum attached on the managed side.
        /// </summary>
        [DispId(3)]
        public virtual extern int Type {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
    }
}
