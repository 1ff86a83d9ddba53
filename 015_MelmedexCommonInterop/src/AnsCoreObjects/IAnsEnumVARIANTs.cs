/*
 * Binds to a COM enumerator of VARIANT values by vtable slot in declaration order, so the order of
 * the four methods must stay as declared.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;


    [Guid("7fb706de-0690-4cfc-9157-4d4818c9565b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsEnumVARIANTs
    {
        
        /// <summary>
        /// pdVals is marshaled as a VARIANT and arrives as a boxed managed object of whatever type
        /// the variant holds.
        /// </summary>
        [DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Struct)] out object pdVals, out uint pcFetched);
        

        [DispId(2)]
        void Skip([In] uint ulNum);
        
        [DispId(3)]
        void Reset();
        

        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumVARIANTs ppEnumVars);
    }
}
