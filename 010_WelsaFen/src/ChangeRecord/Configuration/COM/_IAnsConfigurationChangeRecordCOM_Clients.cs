/*
 * Declares the COM interface of one configuration change record, plus the enum that its
 * GetChangeType returns. The enum holds ten consecutive values from 0 to 9 and a CUSTOM value of
 * 1000.
 */
#pragma warning disable 1591

namespace WelsaFen.ChangeRecord.Configuration.COM {
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("d310cfe5-4532-4823-8d11-287d2c387869")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsConfigurationChangeRecordCOM {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetHandle(System.IntPtr DONOTUSE);
        
        /// <summary>
        /// No MarshalAs is given, so the enum crosses as its underlying int. A returned number
        /// outside the named members still converts without error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        WelsaFen.ChangeRecord.Configuration.COM.ansConfigurationChangeTypeCOM GetChangeType();
    }
    
    public enum ansConfigurationChangeTypeCOM {
        
        /// <summary>
        /// UNKNOWN is 0, so default(ansConfigurationChangeTypeCOM) reads as CONFIG_CHANGE_UNKNOWN.
        /// </summary>
        CONFIG_CHANGE_UNKNOWN = 0,
        
        CONFIG_CHANGE_TRANSFORM = 1,
        
        CONFIG_CHANGE_STATE = 2,
        
        CONFIG_CHANGE_HIERARCHY = 3,
        
        CONFIG_CHANGE_ATTRIBUTE = 4,
        
        CONFIG_CHANGE_PARAM = 5,
        
        CONFIG_CHANGE_RENAME = 6,
        
        CONFIG_CHANGE_BREP_CREATION = 7,
        
        CONFIG_CHANGE_BREP_DELETION = 8,
        
        CONFIG_CHANGE_PLANE = 9,
        
        CONFIG_CHANGE_CUSTOM = 1000,
    }
}
#pragma warning restore 1591
