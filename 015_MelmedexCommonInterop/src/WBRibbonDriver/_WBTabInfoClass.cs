/*
 * Holds the caption, name, extension name and extension version of a child tab on a COM object,
 * along with callbacks for when the tab is hidden. new creates the object from the class id in the
 * Guid attribute, and each extern accessor is routed by its DispId to the COM member. The four
 * strings can be read and written as BSTRs. HideCallbacks has only a getter, so callers can obtain
 * the callback object but cannot assign a different one through this property.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBRibbonDriver {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The CoClass _WBTabInfoClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("878f36a4-30d0-4d29-8214-c7e7d4a309eb")]
    public class _WBTabInfoClass : IWBTabInfo {
        
        /// <summary>
        /// Get/Set the tab caption of the ChildTab.
        /// </summary>
        [DispId(1)]
        public virtual extern string Caption {
            // The caption's BSTR is converted to a managed string.
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            // The new caption goes into the COM object as a BSTR, and In means nothing is copied
            // back.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Get/Set the tab name of the ChildTab.
        /// </summary>
        [DispId(2)]
        public virtual extern string Name {
            // The name's getter shares DispId 2 with its setter.
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            // The name is marshaled in as a BSTR, like every string setter in this class.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Callbacks registered which get called when the tab is hidden.
        /// </summary>
        [DispId(3)]
        public virtual extern IWBHideCallbacks HideCallbacks {
            // Returned as a COM interface pointer wrapped for .NET; with no setter, the callback
            // object comes only from the COM side.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        /// <summary>
        /// Get/Set the extension which the tab belongs to.
        /// </summary>
        [DispId(4)]
        public virtual extern string ExtensionName {
            // The extension name is read as a BSTR under DispId 4.
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            // Writing the extension name sends a BSTR into the COM object only.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Get/Set the extensionVersion of this tab.
        /// </summary>
        [DispId(5)]
        public virtual extern string ExtensionVersion {
            // The extension version is a string, not a number, so it comes back as a BSTR.
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            // The version is sent in as a BSTR under DispId 5, the same id as its getter.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}

#pragma warning restore 1591
