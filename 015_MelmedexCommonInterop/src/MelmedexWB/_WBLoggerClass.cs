namespace Melmedex.Common.Interop.MelmedexWB {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The class _WBLoggerClass.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("9a77ed8e-97fd-40fd-a44a-ee0a0ef38471")]
    [ComImportAttribute()]
    public class _WBLoggerClass : IWBLogger {
        
        /// <summary>
        /// Provides access to the member get_CanLogMessage
        /// </summary>
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool get_CanLogMessage([In()] WBLoggerSeverity severity) ;
        
        /// <summary>
        /// Provides access to the member LogMessage
        /// </summary>
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void LogMessage([In()] WBLoggerSeverity severity, [MarshalAs(UnmanagedType.BStr)] [In()] string context, [MarshalAs(UnmanagedType.BStr)] [In()] string message) ;
    }
}
