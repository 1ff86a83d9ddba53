/*
 * Declares a COM interface that reports a defined object state together with an error code through
 * ref parameters, and offers an UpdateAfterResume call.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [Guid("037c104c-5522-403e-9c2a-b92a8cbe4a0c")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSVirtualCellGroup
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDefinedState(
          ref DSObjectTypes.eObjectState pVal,
          ref uint error);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateAfterResume();
    }
}
