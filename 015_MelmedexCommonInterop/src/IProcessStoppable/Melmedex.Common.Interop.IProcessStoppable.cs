/*
 * Declares a dual COM interface: StopProcess can be bound by vtable or called through IDispatch as
 * dispatch ID 1.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.IProcessStoppable
{
    [Guid("f1d4c05a-fe34-4604-b66b-d18cbe0300b0")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IProcessStoppable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void StopProcess();
    }
}
