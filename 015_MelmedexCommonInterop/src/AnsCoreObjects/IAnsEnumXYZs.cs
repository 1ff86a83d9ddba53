/*
 * Binds to a COM enumerator that hands out IAnsXYZ interface pointers, using the IUnknown vtable,
 * so declaration order fixes each method's slot.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;

    [Guid("5d9fff2c-4a84-4b95-b5fb-0299d1d7bd57")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsEnumXYZs
    {
        
        [DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IAnsXYZ pdVals, out uint pcFetched);
        

        [DispId(2)]
        void Skip([In] uint ulNum);
        

        [DispId(3)]
        void Reset();
        

        /// <summary>
        /// Clone's result arrives as its own runtime callable wrapper, which holds its COM
        /// reference until it is released or collected.
        /// </summary>
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumXYZs ppEnumXYZs);
    }
}
