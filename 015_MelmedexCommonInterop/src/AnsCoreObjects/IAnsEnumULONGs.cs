/*
 * Binds to a COM enumerator of unsigned 32-bit values through the IUnknown vtable. Slots follow
 * declaration order and the DispIds play no part in binding. A failing HRESULT from any method
 * surfaces as an exception.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;


    [Guid("61d068b9-4a3f-4818-a88e-1eca23e1e8c6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsEnumULONGs
    {
        
        [DispId(1)]
        void Next([In] uint ulNum, out uint pdVals, out uint pcFetched);
        

        [DispId(2)]
        void Skip([In] uint ulNum);
        

        [DispId(3)]
        void Reset();
        

        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumULONGs ppEnumDbls);
    }
}
