/*
 * Wraps a creatable COM face object with four read-only members: a face index, an element ID, an
 * element type and an ICAENodes collection. Each is an extern getter forwarded through ICAEFace,
 * with a DispId from 1 to 4.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;


    /// <summary>
    ///     The coclass _CAEFaceClass represents COM component CAEFace.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("e497084c-95dc-433f-bfb2-b2dc8c6da64f")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEFaceClass : ICAEFace {
        [DispId(1)]
        public virtual extern int FaceIndex {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// ElementId and ElementType are ints, matching the types of Id and Type on the element
        /// wrapper.
        /// </summary>
        [DispId(2)]
        public virtual extern int ElementId {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        public virtual extern ICAENodes Nodes {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(4)]
        public virtual extern int ElementType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }
    }
}
