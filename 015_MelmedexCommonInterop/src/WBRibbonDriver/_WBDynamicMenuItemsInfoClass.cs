/*
 * Wraps a creatable COM object whose three integer and five string properties can be read and
 * written. Its filter collection and five callback collections can only be read. Every accessor is
 * an extern call forwarded to the native object, and each getter/setter pair shares one DispId,
 * following the COM propget/propput convention. The collections cannot be replaced through this
 * wrapper, so any change to them goes through the objects their getters return.
 */
namespace Melmedex.Common.Interop.WBRibbonDriver {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("a16654d9-a9ad-46b3-8d45-71ee3cb6aa08")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _WBDynamicMenuItemsInfoClass : IWBDynamicMenuItemsInfo {
        
        /// <summary>
        /// Plain int values need no MarshalAs. The In attribute on the setter only marks the value
        /// as flowing to the native side.
        /// </summary>
        [DispId(1)]
        public virtual extern int TabId {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// GroupId and ParentId follow the same pattern as TabId. The wrapper applies no range
        /// check, so any int, including zero or a negative value, reaches the native object
        /// unchanged.
        /// </summary>
        [DispId(2)]
        public virtual extern int GroupId {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            set;
        }
        
        [DispId(3)]
        public virtual extern int ParentId {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// String properties are marshaled as BSTR in both directions, and a null value on set is
        /// passed as a null BSTR.
        /// </summary>
        [DispId(4)]
        public virtual extern string ExtensionName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(5)]
        public virtual extern string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(6)]
        public virtual extern string Caption {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Image is a string like the other text properties, so whatever format the native side
        /// expects for it is not enforced here.
        /// </summary>
        [DispId(7)]
        public virtual extern string Image {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(8)]
        public virtual extern string Tooltip {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so the filter collection cannot be swapped from managed code.
        /// Entries are changed through the returned IAnsBSTRColl.
        /// </summary>
        [DispId(9)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl VisibilityFilters {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// This and the next four callback collections are read-only interface properties. Each
        /// getter returns an interface pointer to a native collection, wrapped for managed use.
        /// </summary>
        [DispId(10)]
        public virtual extern IWBActionCallbacks ActionCallbacks {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(11)]
        public virtual extern IWBVisibilityCallbacks VisibilityCallbacks {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(12)]
        public virtual extern IWBCheckStateCallbacks CheckStateCallbacks {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(13)]
        public virtual extern IWBIgnoreItemCallbacks IgnoreItemCallbacks {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The getter returns IWBCustomFillCallbacks, the same interface that
        /// _WBCustomFillCallbacksClass in this document implements.
        /// </summary>
        [DispId(14)]
        public virtual extern IWBCustomFillCallbacks CustomFillCallbacks {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
