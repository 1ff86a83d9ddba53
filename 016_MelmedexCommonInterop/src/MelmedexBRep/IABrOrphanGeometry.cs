/*
 * Dual COM interface with a single Load call, which EditorBrowsable hides from editor completion
 * lists while leaving it callable.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("fb6a78ed-49c2-4fd5-96cb-881f5bdd5102")]
public interface IABrOrphanGeometry
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    [EditorBrowsable(EditorBrowsableState.Never)] 
    void Load();
};
