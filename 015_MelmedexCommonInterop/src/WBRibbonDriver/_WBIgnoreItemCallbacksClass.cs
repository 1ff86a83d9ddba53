/*
 * Declares a second callback list with the same members, DispIds and marshaling as
 * _WBHideCallbacksClass but a different CLSID, so the native side creates it as a separate class.
 * AddCallback takes the same five arguments, Clear takes none, and LogicalType is a WBLogicalType
 * property.
 */
namespace Melmedex.Common.Interop.WBRibbonDriver {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D8BEDAE7-C5BC-4e5e-830D-D7D9FFB2AA74")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class _WBIgnoreItemCallbacksClass : IWBIgnoreItemCallbacks {
        
        [DispId(1)]
        public virtual extern void AddCallback([In()] [MarshalAs(UnmanagedType.BStr)] string bstrObjectId, [In()] [MarshalAs(UnmanagedType.BStr)] string methodName, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl pArgs, [In()] [MarshalAs(UnmanagedType.BStr)] string pyModue, [In()] bool vntbInvertResult);
        
        [DispId(2)]
        public virtual extern void Clear();
        
        /// <summary>
        /// LogicalType uses DispId 3 on the property and on both accessors, as in the other
        /// callback list.
        /// </summary>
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
