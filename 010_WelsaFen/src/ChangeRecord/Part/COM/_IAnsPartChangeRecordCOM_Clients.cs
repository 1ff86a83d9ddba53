/*
 * Declares the COM interface of one part change record, plus the enum that its GetChangeType
 * returns. The enum's values sit in separate numbered groups (1 to 3, 50 and 51, 100, 151 to 153,
 * 201 and 202) plus 1000.
 */
#pragma warning disable 1591

namespace WelsaFen.ChangeRecord.Part.COM {
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("d0116da8-dfec-4325-a1ef-bc40b5b4ab9b")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsPartChangeRecordCOM {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetHandle(System.IntPtr DONOTUSE);
        
        /// <summary>
        /// The enum is returned as its underlying int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        WelsaFen.ChangeRecord.Part.COM.ansPartChangeTypeCOM GetChangeType();
    }
    
    public enum ansPartChangeTypeCOM {
        
        /// <summary>
        /// No member is 0, so a default-initialized ansPartChangeTypeCOM holds a value with no
        /// name. Enum.IsDefined tells such values apart from named ones.
        /// </summary>
        PART_CHANGE_ATTRIBUTE = 1,
        
        PART_CHANGE_PARAM = 2,
        
        PART_CHANGE_PLANE = 3,
        
        PART_CHANGE_BREAK_INSTANCING = 50,
        
        PART_CHANGE_MAKE_INSTANCE = 51,
        
        PART_CHANGE_VOLUME = 100,
        
        PART_CHANGE_NS_NAME_CHANGE = 151,
        
        PART_CHANGE_NS_ADD_TOPOID = 152,
        
        PART_CHANGE_NS_DEL_TOPOID = 153,
        
        PART_CHANGE_EXT_COLOR_CREATION = 201,
        
        PART_CHANGE_EXT_COLOR_DELETION = 202,
        
        PART_CHANGE_CUSTOM = 1000,
    }
}
#pragma warning restore 1591
