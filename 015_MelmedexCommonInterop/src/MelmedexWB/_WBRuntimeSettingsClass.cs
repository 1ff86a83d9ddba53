namespace Melmedex.Common.Interop.MelmedexWB {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    
    
    /// <summary>
    /// The class _WBRuntimeSettingsClass.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("6ea8cbb8-915d-44b0-937a-13c9b8775100")]
    [ComImportAttribute()]
    public class _WBRuntimeSettingsClass : IWBRuntimeSettings {
        
        /// <summary>
        /// Provides access to the member IsFeatureFlagEnabled
        /// </summary>
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool IsFeatureFlagEnabled([MarshalAs(UnmanagedType.BStr)] [In()] string bsFeature) ;
        
        /// <summary>
        /// Provides access to the member GetAllActiveFeatureFlags
        /// </summary>
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetAllActiveFeatureFlags([MarshalAs(UnmanagedType.Interface)] out IAnsBSTRColl pFlagsColl) ;
        
        /// <summary>
        /// Provides access to the member GetPreferenceValue
        /// </summary>
        [DispIdAttribute(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetPreferenceValue([MarshalAs(UnmanagedType.BStr)] string bsPreferenceId, [MarshalAs(UnmanagedType.Struct)] ref object vValue) ;
    }
}
