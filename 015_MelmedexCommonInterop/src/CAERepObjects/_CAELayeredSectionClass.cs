/*
 * Wraps a COM class with a string property and an unsigned integer property, and each read or
 * write is a call into the COM object.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes new create the registered COM class rather than a managed
    /// object.
    /// </summary>
    [Guid("46706d48-2807-4d00-aff9-b3e241473b28")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _CAELayeredSectionClass : ICAELayeredSection
    {
        public virtual extern string Scoping { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern uint RefCoordSysId { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
