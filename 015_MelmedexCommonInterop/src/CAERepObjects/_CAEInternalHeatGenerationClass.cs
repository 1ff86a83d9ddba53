/*
 * Wraps a COM class with one string property and a method that returns an ICAEBCScalar object,
 * both run inside the COM object rather than in this class.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("5273dd96-9544-41a2-bdc4-12d89b069ee3")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _CAEInternalHeatGenerationClass : ICAEInternalHeatGeneration
    {
        public virtual extern string Scoping { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Marshalled as a COM interface, so the caller receives a runtime wrapper around the
        /// native object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICAEBCScalar getScalar();
    }
}
