/*
 * Wraps a COM fluid-solid interface object. Scoping and InterfaceNumber are read-write extern
 * properties, and every get or set is a call into the same COM instance.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("44736899-58e3-4a06-ad95-5033673ed76c")]
    public class _CAEFluidSolidInterfaceClass : ICAEFluidSolidInterface
    {
        public extern virtual string Scoping { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The int is passed by value in both directions, so no string marshaling happens here.
        /// </summary>
        public extern virtual int InterfaceNumber { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
