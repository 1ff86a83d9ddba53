/*
 * A one-method IUnknown-based COM interface that fills the object from a load variation given an
 * int unit system. A failure arrives as an exception.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("b7acf115-3784-40ff-94d4-e54f5e9bb370")]
    public interface ICAEExternalLoadRep
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        void fillFromLoadVariation([In] int UnitSystem);
    }
}
