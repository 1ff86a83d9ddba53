/*
 * Declares the COM interface of a collection of part change records: an indexed read, an append
 * and a count. Each item is passed as an IAnsPartChangeRecordCOM pointer.
 */
#pragma warning disable 1591

namespace WelsaFen.ChangeRecord.Part.COM {
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("a197bc1c-1dc9-4bc9-9495-ed2b58addc2e")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsPartChangeRecordCollectionCOM {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetHandle(System.IntPtr DONOTUSE);
        
        /// <summary>
        /// Callers call get_Item directly, since C# index syntax does not bind to it. Casting a
        /// negative int to uint wraps, so -1 becomes 4294967295.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        WelsaFen.ChangeRecord.Part.COM.IAnsPartChangeRecordCOM get_Item(
                    [System.Runtime.InteropServices.InAttribute()] uint index);
        
        /// <summary>
        /// Add passes the record in as an interface pointer; a null reference marshals as a null
        /// pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ChangeRecord.Part.COM.IAnsPartChangeRecordCOM _value);
        
        uint Count {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
#pragma warning restore 1591
