/*
 * Declares a COM interface that reports, for a property's dispatch id, whether the property may be
 * displayed and whether it is valid, through ref bool flags.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [Guid("59e55a8e-a866-4b15-99f4-2cc0e30f6ddd")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBPropertyBrowsingCached
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void calculate_AllowDisplay(int dispid, ref bool pFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void calculate_IsValid(int dispid, ref bool pFlag);
    }
}
