/*
 * Wraps a COM face collection. Count, the indexer and Add all go to one COM instance through
 * ICAEFaces, so the collection's contents exist only in that object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("c12be499-7fdd-4e0a-8db1-fb7986a37f24")]
    [ComImport]
    public class _CAEFacesClass : ICAEFaces
    {
        [DispId(1)]
        public extern virtual uint Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 marks the default member. lNum is unsigned, so the caller must keep it in
        /// range, since nothing here checks it against Count.
        /// </summary>
        [DispId(0)]
        public extern virtual ICAEFace this[[In] uint lNum] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public extern virtual void Add([In][MarshalAs(UnmanagedType.Interface)] ICAEFace piParam);
    }
}
