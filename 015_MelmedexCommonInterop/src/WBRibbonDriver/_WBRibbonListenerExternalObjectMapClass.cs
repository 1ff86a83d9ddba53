#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBRibbonDriver {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Collections;
    
    
    /// <summary>
    /// The CoClass _WBRibbonListenerExternalObjectMapClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("2ebbf64c-420d-4a7c-bd43-d99d07fcedba")]
    public class _WBRibbonListenerExternalObjectMapClass : IWBRibbonListenerExternalObjectMap, System.Collections.IEnumerable {
        
        /// <summary>
        /// Retrieves a count of how many items are in this collection.
        /// </summary>
        [DispId(1)]
        public virtual extern int Count {
            // Count comes from the native map, so it reflects Add, Remove and Clear made through
            // any reference to the same COM object.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// Adds a new item to the collection.
        /// </summary>
        /// <param name="bstrName">Name under which the item is stored.</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.BStr)] string bstrName, [In()] [MarshalAs(UnmanagedType.Interface)] IWBRibbonListenerExternal pIWBRibbonListenerExernal);
        
        /// <summary>
        /// Clears the structure.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Retrieves a item based on a name.
        /// </summary>
        /// <param name="bstrName">Item retrieved by name.</param>
        /// <returns>Returns the listener retrieved by name.</returns>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBRibbonListenerExternal get_Item([In()] [MarshalAs(UnmanagedType.BStr)] string bstrName);
        
        /// <summary>
        /// Removes an item from the collection.
        /// </summary>
        /// <param name="bstrName">Item you are removing identified by name.</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Remove([In()] [MarshalAs(UnmanagedType.BStr)] string bstrName);
        
        /// <summary>
        /// Get enumerator of the collection.
        /// </summary>
        /// <returns>Enumerator for this collection from the VTable.</returns>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
}

#pragma warning restore 1591
