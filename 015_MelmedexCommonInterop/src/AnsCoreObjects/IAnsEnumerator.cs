/*
 * Wraps a dual COM enumerator. Current is marshaled as an IDispatch pointer, so each item arrives
 * as a late-bindable COM object rather than a VARIANT.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;


    [Guid("758db989-4179-4f16-b773-81135d356d1a")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IAnsEnumerator
    {
        
        [DispId(1)]
        bool MoveNext();
        
        [DispId(2)]
        object Current { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        [DispId(3)]
        void Reset();
    }
}
