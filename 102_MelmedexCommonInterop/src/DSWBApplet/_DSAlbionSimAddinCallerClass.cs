/*
 * Wraps a creatable COM class that exposes eight read-only properties, each returning an
 * IAnsDelegate object from the AnsCoreObjects interop namespace. None of them has a setter, so
 * this wrapper can only hand out the objects the COM side already holds, never replace them. Each
 * read is forwarded to the COM object under its own dispatch identifier, from 1 to 8.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    /// <summary>
    /// As in the other wrappers, new activates the COM class by this CLSID, and
    /// ClassInterfaceType.None leaves IDSAlbionSimAddinCaller as the way its members are reached.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("e0b6554c-f2e0-4143-af1a-5adae28596e5")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _DSAlbionSimAddinCallerClass : Melmedex.Common.Interop.DSWBApplet.IDSAlbionSimAddinCaller
    {
        /// <summary>
        /// UnmanagedType.Interface returns the pointer as the IAnsDelegate interface itself rather
        /// than as IUnknown or IDispatch, so the runtime wraps it typed and callers need no cast.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnActivateParametersSummaryView
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only delegate under dispatch identifier 2, marshaled like the one above.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnActivateEDAWorkspace
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only delegate under dispatch identifier 3.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCaptionChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only delegate under dispatch identifier 4.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnEnvironmentDuplicated
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only delegate under dispatch identifier 5.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnFileSaveProject
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only delegate under dispatch identifier 6.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnExternalLoadGroupDeleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only delegate under dispatch identifier 7.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSolve
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only delegate under dispatch identifier 8, the last one in this class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnUpdateMeshCell
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
}
