/*
 * Wraps a native collection of path strings that also works with foreach. Count, Add, Clear,
 * get_Item and Remove by int index go straight to the COM object. GetEnumerator hands back the
 * native enumerator adapted to System.Collections.IEnumerator.
 */
namespace Melmedex.Common.Interop.WBRibbonDriver {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F5B96D5B-1A3F-4659-86AB-3DD3CB914181")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class _WBImagePathCollectionClass : IWBImagePathCollection, System.Collections.IEnumerable {
        
        [DispId(1)]
        public virtual extern int Count {
            [DispId(1)]
            get;
        }
        
        [DispId(2)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.BStr)] string bstrPath);
        
        [DispId(3)]
        public virtual extern void Clear();
        
        /// <summary>
        /// get_Item is a plain method rather than a C# indexer, so callers write get_Item(n)
        /// instead of collection[n].
        /// </summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Item([In()] int nIndex);
        
        [DispId(5)]
        public virtual extern void Remove([In()] int nIndex);
        
        /// <summary>
        /// DispId -4 is the standard COM new-enumerator id. The custom marshaler turns the returned
        /// IEnumVARIANT into an IEnumerator, which lets foreach walk the strings.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
}
