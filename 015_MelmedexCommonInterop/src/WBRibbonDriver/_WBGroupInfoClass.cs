/*
 * Declares a COM-imported class implementing IWBGroupInfo, the interface that CreateGroupInfo
 * returns and AddGroup takes in the tab manager. Every property is an extern get/set pair
 * forwarded to the native object, and the strings cross as BSTRs. TabId ties the group to a tab,
 * and the other properties carry naming, display, layout flags and extension details.
 */
namespace Melmedex.Common.Interop.WBRibbonDriver {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("86FC4713-4E08-487c-AD08-FBD7A4F09DB9")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class _WBGroupInfoClass : IWBGroupInfo {
        
        /// <summary>
        /// The getter and setter share DispId 1 with the property, so late-bound callers see one
        /// property rather than two unrelated members.
        /// </summary>
        [DispId(1)]
        public virtual extern int TabId {
            [DispId(1)]
            get;
            [DispId(1)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        public virtual extern string Name {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // MarshalAs BStr on both accessors makes the string cross as a COM BSTR in each
            // direction. The In attribute marks the setter's value as passed only from caller to
            // callee.
            [DispId(2)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(3)]
        public virtual extern string Caption {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(3)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(4)]
        public virtual extern string Image {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(4)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(5)]
        public virtual extern bool ControlsCentering {
            [DispId(5)]
            get;
            [DispId(5)]
            [param: In()]
            set;
        }
        
        [DispId(6)]
        public virtual extern bool ControlsGrouping {
            [DispId(6)]
            get;
            [DispId(6)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// DispIds run from 1 to 8 without gaps, so a new property needs a DispId that the native
        /// class also defines.
        /// </summary>
        [DispId(7)]
        public virtual extern string ExtensionName {
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(7)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(8)]
        public virtual extern string ExtensionVersion {
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(8)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
