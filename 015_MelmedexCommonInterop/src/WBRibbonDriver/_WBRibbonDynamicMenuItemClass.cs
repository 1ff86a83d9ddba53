#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBRibbonDriver {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The CoClass _WBRibbonDynamicMenuItemClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("6f074237-1e64-45af-abb7-f9c8f8012be4")]
    public class _WBRibbonDynamicMenuItemClass : IWBRibbonDynamicMenuItem {
        
        /// <summary>
        /// A list of filter names which determine where the dynamic menu item should be added.
        /// </summary>
        [DispId(1)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl VisibilityFilters {
            // The collection is returned as a COM interface pointer, so filters are changed
            // through the returned object rather than by assigning a new list; there is no setter.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// A list of callbacks which get called when the menu item is activated.
        /// </summary>
        [DispId(2)]
        public virtual extern IWBActionCallbacks ActionCallbacks {
            // Read-only like the other callback lists: callers add to the returned collection
            // instead of replacing it.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        /// <summary>
        /// VisibilityCallbacks.
        /// </summary>
        [DispId(3)]
        public virtual extern IWBVisibilityCallbacks VisibilityCallbacks {
            // The DispId must match the type library's DISPID for late-bound callers, so these
            // numbers cannot be renumbered.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        /// <summary>
        /// A list of callbacks which determine whether the menu item should be checked.
        /// </summary>
        [DispId(4)]
        public virtual extern IWBCheckStateCallbacks CheckStateCallbacks {
            // InternalCall with extern means the runtime routes the call to the COM object; there
            // is no managed body to edit.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }
        
        /// <summary>
        /// A list of callbacks which determine whether the menu item should be ignored.
        /// </summary>
        [DispId(5)]
        public virtual extern IWBIgnoreItemCallbacks IgnoreItemCallbacks {
            // Same pattern as the other callback lists: the getter hands back the live COM
            // collection.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
    }
}

#pragma warning restore 1591
