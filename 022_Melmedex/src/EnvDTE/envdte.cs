/*
 * Declares late-bound COM dispatch interfaces for a debugger, its local process list and a single
 * process. Managed code can enumerate processes and attach to one through IDispatch calls.
 * TypeIdentifier makes each interface equivalent to the interop type with the same GUID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;

namespace EnvDTE
{
    /// <summary>
    /// Only LocalProcesses is declared. Calls are dispatched by DispId 113 rather than by vtable
    /// slot.
    /// </summary>
    [Guid("338FB9A0-BAE5-11d2-8AD1-00C04F79E479")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier()]
    [ComImport]
    public interface Debugger
    {
        [DispId(113)]
        Processes LocalProcesses { [MethodImpl(MethodImplOptions.InternalCall), DispId(113)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [TypeIdentifier()]
    [ComImport]
    [Guid("5C5A0070-F396-4E37-A82A-1B767E272DF9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [DefaultMember("Name")]
    public interface Process
    {
        // Process.Attach
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Attach();

        // Process.Name
        [DispId(0)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// Implementing IEnumerable lets callers walk the list with foreach or LINQ Cast. Item receives
    /// its index marshalled as a VARIANT.
    /// </summary>
    [TypeIdentifier()]
    [ComImport]
    [Guid("9F379969-5EAC-4A54-B2BC-6946CFFB56EF")]
    [DefaultMember("Item")]
    public interface Processes : IEnumerable
    {
        // Member: 0
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Process Item([In, MarshalAs(UnmanagedType.Struct)] object index);
    }
}
