/*
 * Exposes a COM class whose members have no managed bodies, so the runtime forwards each call to
 * the native object behind IWBExternalTabManager. Each ribbon element kind gets a Create method
 * returning an info interface, an Add method taking that same interface, and a Remove method
 * taking integer ids. A caller gets an info object from Create and then passes it to the matching
 * Add. Tabs and groups come back as an int, and every other element comes back as an IWBIdKeyInfo.
 */
namespace Melmedex.Common.Interop.WBRibbonDriver {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Creating an instance with new throws a COMException when no COM class is registered under
    /// this GUID. ClassInterfaceType.None means COM clients see only the implemented interface,
    /// with no generated class interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("86858691-FE4B-4ccb-BC36-FA6B8C5A0270")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class _WBExternalTabManagerClass : IWBExternalTabManager {
        
        /// <summary>
        /// The DispId values are the dispatch ids that late-bound COM callers use, so renumbering
        /// one breaks those calls.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBTabInfo CreateTabInfo();
        
        /// <summary>
        /// AddTab returns a plain int, unlike the button, menu and combo box Add methods, which
        /// return an IWBIdKeyInfo holding both an Id and a Key.
        /// </summary>
        [DispId(2)]
        public virtual extern int AddTab([In] [MarshalAs(UnmanagedType.Interface)] IWBTabInfo pTabInfo);
        
        [DispId(3)]
        public virtual extern void RemoveTab([In] int nTabId);
        
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBGroupInfo CreateGroupInfo();
        
        [DispId(5)]
        public virtual extern int AddGroup([In] [MarshalAs(UnmanagedType.Interface)] IWBGroupInfo pGroupInfo);
        
        /// <summary>
        /// A group is addressed by its tab id plus its group id.
        /// </summary>
        [DispId(6)]
        public virtual extern void RemoveGroup([In] int nTabId, [In] int nGroupId);
        
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBButtonInfo CreateButtonInfo();
        
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBIdKeyInfo AddButton([In] [MarshalAs(UnmanagedType.Interface)] IWBButtonInfo pButtonInfo);
        
        /// <summary>
        /// Buttons and the later element kinds take an extra nParentId between the group id and the
        /// item id, so each item is located by tab, group, parent and its own id.
        /// </summary>
        [DispId(9)]
        public virtual extern void RemoveButton([In] int nTabId, [In] int nGroupId, [In] int nParentId, [In] int nButtonId);
        
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBButtonMenuInfo CreateButtonMenuInfo();
        
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBIdKeyInfo AddButtonMenu([In] [MarshalAs(UnmanagedType.Interface)] IWBButtonMenuInfo pButtonMenuInfo);
        
        [DispId(12)]
        public virtual extern void RemoveButtonMenu([In] int nTabId, [In] int nGroupId, [In] int nParentId, [In] int nButtonMenuId);
        
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBComboBoxDropDownInfo CreateComboBoxDropDownInfo();
        
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBIdKeyInfo AddComboBoxDropDown([In] [MarshalAs(UnmanagedType.Interface)] IWBComboBoxDropDownInfo pComboBoxDropDownInfo);
        
        [DispId(15)]
        public virtual extern void RemoveComboBoxDropDown([In] int nTabId, [In] int nGroupId, [In] int nParentId, [In] int nComboBoxId);
        
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBComboBoxDropDownListInfo CreateComboBoxDropDownListInfo();
        
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBIdKeyInfo AddComboBoxDropDownList([In] [MarshalAs(UnmanagedType.Interface)] IWBComboBoxDropDownListInfo pComboBoxDropDownListInfo);
        
        [DispId(18)]
        public virtual extern void RemoveComboBoxDropDownList([In] int nTabId, [In] int nGroupId, [In] int nParentId, [In] int nComboBoxId);
        
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBDynamicMenuItemsInfo CreateDynamicMenuItemsInfo();
        
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBIdKeyInfo AddDynamicMenuItems([In] [MarshalAs(UnmanagedType.Interface)] IWBDynamicMenuItemsInfo pDynamicMenuItemsInfo);
        
        [DispId(21)]
        public virtual extern void RemoveDynamicMenuItems([In] int nTabId, [In] int nGroupId, [In] int nParentId, [In] int nDynamicMenuItemsId);
    }
}
