/*
 * Gives .NET code a COM element object through ICAEElement. Each getter is extern with
 * InternalCall, so the runtime sends every read to the COM instance created from the class's Guid.
 * No element data is kept on the .NET side.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("c586d244-f4e3-40b8-90f3-688a23261857")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _CAEElementClass : ICAEElement
    {
        [DispId(1)]
        public extern virtual int Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Nodes comes back as a COM interface pointer, so callers get an ICAENodes wrapper and not
        /// a managed copy.
        /// </summary>
        [DispId(2)]
        public extern virtual ICAENodes Nodes { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(3)]
        public extern virtual int Type { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
