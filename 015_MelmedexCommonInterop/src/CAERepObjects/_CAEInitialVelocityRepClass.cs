/*
 * Wraps a COM class with two string properties and a method that returns a vector object. Every
 * member is an extern call that the runtime sends to the COM instance created from the Guid below.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("70067d24-8d65-4c79-ac92-9cfb1940fe44")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _CAEInitialVelocityRepClass : ICAEInitialVelocityRep
    {
        public virtual extern string Scoping { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern string Type { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The returned COM interface pointer comes back wrapped as a managed ICAEVector3D object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICAEVector3D getVelocityVector();
    }
}
