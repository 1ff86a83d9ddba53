/*
 * Exposes a dual COM interface whose one method returns an IAnsEnumerator, callable through the
 * vtable or late-bound through IDispatch by DispId.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;


    [Guid("1084239f-6b94-4372-8276-9d087b7ce699")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IAnsEnumerable
    {
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1)]
        IAnsEnumerator GetEnumerator();
    }
}
