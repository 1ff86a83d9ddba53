/*
 * Exposes two native calls through out parameters: one answers whether the object wants a body
 * view shown, and the other yields the IBodyViewData that describes it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [Guid("9446e0a4-35f7-11e9-b210-d663bd873d93")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBodyViewProvider
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetBodyViewData([MarshalAs(UnmanagedType.Interface)]out IBodyViewData pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetWantsToShowBodyView(out bool pVal);
    }
}
