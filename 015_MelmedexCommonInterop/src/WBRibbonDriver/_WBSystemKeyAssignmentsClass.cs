#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBRibbonDriver {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Collections;
    
    
    /// <summary>
    /// The CoClass _WBSystemKeyAssignmentsClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("20da62ac-766e-4141-814c-0c7a171cfa83")]
    public class _WBSystemKeyAssignmentsClass : IWBSystemKeyAssignments, System.Collections.IEnumerable {
        
        /// <summary>
        /// Retrieves a count of how many items are in this collection.
        /// </summary>
        [DispId(1)]
        public virtual extern int Count {
            // Count is read from the native collection on every access, so cache it only if
            // nothing adds or removes meanwhile.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// Adds a new system key assignment to the collection.
        /// </summary>
        /// <param name="nId">Identifier of the system key assignment.</param>
        /// <param name="keyAssignment">Description of the main aspects of the assignment.</param>
        /// <param name="bstrDescription">Detailed description of the key assignment.</param>
        /// <returns>a struct of the created key assignment.</returns>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBSystemKeyAssignment Add([In()] int nId, [In()] [MarshalAs(UnmanagedType.BStr)] string keyAssignment, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrDescription);
        
        /// <summary>
        /// Clears the structure.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Retrieves an item based on an id.
        /// </summary>
        /// <param name="nID">ID of the System Key Assignment retrieved by ID.</param>
        /// <returns>Returns a WBSystemKeyAssignment object retrieved by ID.</returns>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBSystemKeyAssignment get_Item([In()] int nID);
        
        /// <summary>
        /// Removes an item from the collection.
        /// </summary>
        /// <param name="nID">Item you are removing identified by ID.</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Remove([In()] int nID);
        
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
