/*
 * Wraps a COM element collection. Count, the indexer and Add all pass through ICAEElements to one
 * COM instance, so items added here show up in later indexer reads only if the COM side stores
 * them.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("0b1a34ca-164f-4916-88cc-4355af2b3cfe")]
    public class _CAEElementsClass : ICAEElements
    {
        [DispId(1)]
        public extern virtual uint Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 makes this the default member for late-bound callers. lNum is a uint, so a
        /// negative index can't be passed from C#.
        /// </summary>
        [DispId(0)]
        public extern virtual ICAEElement this[[In] uint lNum] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public extern virtual void Add([In][MarshalAs(UnmanagedType.Interface)] ICAEElement piParam);
    }
}
