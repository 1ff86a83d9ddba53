/*
 * Represents the pair returned by the tab manager's Add methods for buttons, button menus, combo
 * boxes and dynamic menu items. It holds an integer Id and a BSTR Key, both readable and writable
 * through the native object.
 */
namespace Melmedex.Common.Interop.WBRibbonDriver {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("23024A52-CE2E-4527-B270-302E921F337B")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class _WBIdKeyInfoClass : IWBIdKeyInfo {
        
        [DispId(1)]
        public virtual extern int Id {
            [DispId(1)]
            get;
            [DispId(1)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Key marshals as a BSTR in both directions, while Id needs no MarshalAs because an int
        /// crosses COM unchanged.
        /// </summary>
        [DispId(2)]
        public virtual extern string Key {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
