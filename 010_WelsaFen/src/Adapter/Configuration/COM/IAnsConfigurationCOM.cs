/*
 * Declares the COM interface of a configuration. It exposes child components, assemblies and parts
 * as reference collections, a 64-bit id, a read-write string key, error and warning string
 * collections, and a part manager. Apart from GetHandle and the PersistenceKey setter, every
 * member is a get accessor, and each call goes through the runtime to the unmanaged object.
 */
#pragma warning disable 1591

namespace WelsaFen.Adapter.Configuration.COM {
    /// <summary>
    /// The interface derives from IUnknown only, so the runtime maps the declared members to vtable
    /// slots in source order, accessors included. Moving, adding or removing a member shifts every
    /// later slot.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("30870043-d09f-4571-a350-55c8e3cc0415")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsConfigurationCOM {
        
        /// <summary>
        /// None of these members sets PreserveSig, so a failing HRESULT from any of them surfaces
        /// as an exception rather than a return code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetHandle(System.IntPtr DONOTUSE);
        
        /// <summary>
        /// The result comes back as a COM interface pointer wrapped for managed use. The three
        /// collection properties share this collection type.
        /// </summary>
        WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM ChildComponents {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM AssembliesInConfiguration {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM PartsInConfiguration {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// This is an unsigned 64-bit value, so an unchecked cast to long turns any id above
        /// long.MaxValue negative; for example, 9223372036854775808 becomes long.MinValue.
        /// </summary>
        ulong ConfigId {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The getter turns the returned BSTR into a managed string and frees it; a null BSTR comes
        /// back as null.
        /// </summary>
        string PersistenceKey {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter copies the managed string into a new BSTR for the call and frees it
            // afterwards. Its vtable slot follows the getter's.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Errors and Warnings are both returned as the same string collection interface type.
        /// </summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl Errors {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl Warnings {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        Melmedex.Common.Interop.DSPartMgr.IPmPartMgr PartManager {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
}
#pragma warning restore 1591
