/*
 * Wraps a native callback list. AddCallback passes four strings as BSTRs, an argument collection
 * as an interface pointer, and an inversion flag. Clear takes no arguments, and LogicalType reads
 * and writes a WBLogicalType value.
 */
namespace Melmedex.Common.Interop.WBRibbonDriver {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F15C380D-F18F-4E6F-A779-C85E8A80451A")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class _WBHideCallbacksClass : IWBHideCallbacks {
        
        /// <summary>
        /// pArgs crosses as a COM interface pointer, so the object passed must be reachable from
        /// COM as IAnsVARIANTColl.
        /// </summary>
        [DispId(1)]
        public virtual extern void AddCallback([In()] [MarshalAs(UnmanagedType.BStr)] string bstrObjectId, [In()] [MarshalAs(UnmanagedType.BStr)] string methodName, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl pArgs, [In()] [MarshalAs(UnmanagedType.BStr)] string pyModue, [In()] bool vntbInvertResult);
        
        [DispId(2)]
        public virtual extern void Clear();
        
        [DispId(3)]
        public virtual extern WBLogicalType LogicalType {
            [DispId(3)]
            get;
            [DispId(3)]
            [param: In()]
            set;
        }
    }
}
