namespace Melmedex.Common.Interop.MelmedexWB {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The class _WBUIEventManagerClass.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("4b76b8f0-a261-11e9-b475-0800200c9a66")]
    [ComImportAttribute()]
    public class _WBUIEventManagerClass : IWBUIEventManager {
        
        /// <summary>
        /// Provides access to the member ModalDialogShown
        /// </summary>
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ModalDialogShown([In()] bool shown) ;
        
        /// <summary>
        /// Provides direct access to member OnModalDialogShown
        /// </summary>
        [DispIdAttribute(2)]
        public virtual extern object OnModalDialogShown {
            // OnModalDialogShown is handed back as a late-bound IDispatch object typed as object,
            // so callers call into it through dynamic or reflection rather than a typed interface.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispIdAttribute(2)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
