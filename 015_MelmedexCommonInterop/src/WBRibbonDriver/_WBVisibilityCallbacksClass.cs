#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBRibbonDriver {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The CoClass _WBVisibilityCallbacksClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("1202cf9f-88c5-473f-9161-ff1e26ac44ff")]
    public class _WBVisibilityCallbacksClass : IWBVisibilityCallbacks {
        
        /// <summary>
        /// Add a RibbonPlugin_DotNet callback.
        /// </summary>
        /// <param name="bstrObjectId">The object id which is used to get the object to invoke the method of the callback. It can be _Extension, rootObjMap key, or it can obtain from a _Title derived object.</param>
        /// <param name="methodName">A wildcard is valid name for reporting dirty.</param>
        /// <param name="pArgs">The argument list which need to be passed to the function.</param>
        /// <param name="pyModue">This is the module the .NET function lives in.</param>
        /// <param name="vntbInvertResult">Whether to invert the result of the function to determine if the menu is visible or not.</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void AddCallback([In()] [MarshalAs(UnmanagedType.BStr)] string bstrObjectId, [In()] [MarshalAs(UnmanagedType.BStr)] string methodName, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl pArgs, [In()] [MarshalAs(UnmanagedType.BStr)] string pyModue, [In()] bool vntbInvertResult);
        
        /// <summary>
        /// Empty all registered callbacks.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Indicates how the results of the callback should be interpreted.
        /// </summary>
        [DispId(3)]
        public virtual extern WBLogicalType LogicalType {
            // The logical type decides how results of several registered callbacks are combined
            // into one visibility answer.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            // Set it before the callbacks are evaluated; it applies to the whole list, not to one
            // callback.
            [param: In()]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            set;
        }
    }
}

#pragma warning restore 1591
