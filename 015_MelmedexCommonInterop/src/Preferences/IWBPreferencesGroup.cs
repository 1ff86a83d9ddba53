/*
 * Describes one preferences group as a COM dual interface, with seven string properties and a
 * nested IWBPreferences object, each of which can be read and written. Every accessor is
 * InternalCall, so the runtime forwards it straight to the COM object and no logic runs on the
 * managed side. Each property's getter and setter share one DispId, which is how late-bound
 * IDispatch callers reach both of them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.Preferences
{
    [ComImport,
    Guid("ebbbb26c-f631-4a4e-a809-d5be549c1004"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBPreferencesGroup
    {
        /// <summary>
        /// Strings cross the boundary as BSTR in both directions. The setter's parameter is In
        /// only, so the callee does not pass a changed string back through it.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The preferences travel as a COM interface pointer, so a get returns a reference to the
        /// object's collection rather than a snapshot of its contents.
        /// </summary>
        [DispId(2)]
        IWBPreferences Preferences { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(3)]
        string NonTranslatableName { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(4)]
        string DisplayName { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(5)]
        string DisplayIf { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        string VisibleName { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(7)]
        string InternalID { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(8)]
        string XMLTag { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
