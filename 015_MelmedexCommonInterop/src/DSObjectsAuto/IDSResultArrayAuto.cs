/*
 * Declares a COM dual interface for reading a result array: Count gives the number of entries, and
 * three getters return a value, top value and bottom value as doubles for an int index. Calls
 * reach the native object through the vtable in declaration order, or through IDispatch by DispId.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("03ce82a1-197a-477d-b1cc-e15424375446")]
    public interface IDSResultArrayAuto
    {
        [DispId(10)]
        int Count
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_Value([In] int index);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_TopValue([In] int index);

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_BottomValue([In] int index);
    }
}
