/*
 * Describes a native enumerator of doubles with Next, Skip, Reset and Clone. Calls bind by vtable
 * order after IUnknown, so members must keep their order, and the DispIds are not used for these
 * calls.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("D5356761-4BC3-417E-A6F1-7ECA8BB8C542")]
    public interface IAnsEnumDoubles
    {
        /// <summary>
        /// One double lands in pdVals and the count in pcFetched; the end is seen only through
        /// pcFetched, because a success code such as S_FALSE returns normally.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.InAttribute()] uint ulNum, out double pdVals, out uint pcFetched);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.InAttribute()] uint ulNum);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// The copy comes back as a separate wrapper through the out parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsEnumDoubles ppEnumDbls);
    }
}
