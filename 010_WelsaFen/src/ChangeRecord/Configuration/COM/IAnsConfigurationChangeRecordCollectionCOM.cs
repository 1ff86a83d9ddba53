/*
 * Declares the COM interface of a collection of configuration change records, offering an indexed
 * read, an append and a count. Items go in and come out as IAnsConfigurationChangeRecordCOM
 * interface pointers.
 */
#pragma warning disable 1591

namespace WelsaFen.ChangeRecord.Configuration.COM {
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("9b09d9f7-7894-4b12-a907-c107cdb388ed")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsConfigurationChangeRecordCollectionCOM {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetHandle(System.IntPtr DONOTUSE);
        
        /// <summary>
        /// This is declared as a method, not a property, so C# index syntax does not apply. The
        /// index is unsigned, so an int of -1 cast unchecked arrives as 4294967295.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        WelsaFen.ChangeRecord.Configuration.COM.IAnsConfigurationChangeRecordCOM get_Item(
                    [System.Runtime.InteropServices.InAttribute()] uint index);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ChangeRecord.Configuration.COM.IAnsConfigurationChangeRecordCOM _value);
        
        /// <summary>
        /// Count is read-only. No member of this interface removes items.
        /// </summary>
        uint Count {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
#pragma warning restore 1591
