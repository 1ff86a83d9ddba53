/*
 * Wraps a COM force object. Scoping is a BSTR read-write property, and getVector hands back an
 * interface pointer from the same COM instance.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("6190c3dc-e8c9-4906-878c-a0cd0ab38689")]
    [ComImport]
    public class _CAEForceClass : ICAEForce
    {
        public extern virtual string Scoping { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The vector returns as a COM interface, so changes made through it act on the COM object
        /// and not on a managed copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICAEBCVector getVector();
    }
}
