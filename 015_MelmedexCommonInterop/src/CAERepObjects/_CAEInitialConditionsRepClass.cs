/*
 * Wraps a COM class so managed code can create it with new and read or write its two string
 * properties; each access is a call into the COM object, not C# code.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("3dc582c6-0a06-4973-b647-2c61df2a159c")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _CAEInitialConditionsRepClass : ICAEInitialConditionsRep
    {
        /// <summary>
        /// Strings cross as BSTRs both ways; the setter's In flag passes the value into the call
        /// only.
        /// </summary>
        public virtual extern string Type { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern string Scoping { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
