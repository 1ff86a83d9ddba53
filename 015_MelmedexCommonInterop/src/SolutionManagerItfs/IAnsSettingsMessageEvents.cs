/*
 * Declares a dual COM interface with one read-only member, MessageRaised, which returns an
 * IAnsDelegate object.
 */
namespace Melmedex.Common.Interop.SolutionManagerItfs
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("aed0db68-32bf-45d7-b73a-67593ba7224f")]
    public interface IAnsSettingsMessageEvents
    {
        /// <summary>
        /// There is no setter, so callers can only obtain this delegate object, not replace it.
        /// </summary>
        [DispId(1)]
        IAnsDelegate MessageRaised { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
