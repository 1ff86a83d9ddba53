/*
 * Exposes a COM face object through ICAEFace. Each property is a get-only extern forwarded to the
 * COM instance. No setters are declared, so callers can't change a face through this wrapper.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("e497084c-95dc-433f-bfb2-b2dc8c6da64f")]
    [ComImport]
    public class _CAEFaceClass : ICAEFace
    {
        [DispId(1)]
        public extern virtual int FaceIndex { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// ElementId and ElementType are plain ints taken from the COM object. This wrapper does no
        /// lookup into any element collection.
        /// </summary>
        [DispId(2)]
        public extern virtual int ElementId { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Returns an interface pointer, so the nodes stay owned by the COM side.
        /// </summary>
        [DispId(3)]
        public extern virtual ICAENodes Nodes { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(4)]
        public extern virtual int ElementType { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
