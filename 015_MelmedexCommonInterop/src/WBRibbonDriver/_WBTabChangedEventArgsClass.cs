/*
 * Carries a tab id and a tab display name on a COM object, and both can be read and written from
 * .NET. new creates the object from the class id in the Guid attribute. Each accessor is an extern
 * call routed by DispId, and a property's getter and setter share one id, so both reach the same
 * COM property.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBRibbonDriver {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The CoClass _WBTabChangedEventArgsClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("3cd8b107-baa0-4425-aaaa-20457b7d1fa9")]
    public class _WBTabChangedEventArgsClass : IWBTabChangedEventArgs {
        
        /// <summary>
        /// Gets or sets the tabid.
        /// </summary>
        [DispId(1)]
        public virtual extern int TabId {
            // The int crosses as a plain 32-bit value, so it needs no MarshalAs attribute.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            // In marks the new id as going into the COM object only, with nothing copied back to
            // the caller.
            [param: In()]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            set;
        }
        
        /// <summary>
        /// Gets or sets the tabdisplayname.
        /// </summary>
        [DispId(2)]
        public virtual extern string TabDisplayName {
            // The returned BSTR is converted to a managed string.
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            // The value is sent in as a BSTR. These attributes are in a different order from the
            // getter's, but order has no effect.
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            set;
        }
    }
}

#pragma warning restore 1591
