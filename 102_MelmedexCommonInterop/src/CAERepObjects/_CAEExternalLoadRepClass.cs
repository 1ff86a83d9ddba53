/*
 * Maps a creatable COM class onto ICAEExternalLoadRep. fillFromLoadVariation, its only member, is
 * forwarded by the runtime to the COM object, which holds all the state.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("7c2e1b9a-4c4f-4d3e-bcf3-1a41a7f3374f")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _CAEExternalLoadRepClass : ICAEExternalLoadRep
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void fillFromLoadVariation([In] int UnitSystem);
    }
}
