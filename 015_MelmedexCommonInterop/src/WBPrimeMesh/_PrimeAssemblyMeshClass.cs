/*
 * Creatable COM class whose Guid is the CLSID, so constructing it activates the native object, and
 * every extern member forwards to that object through IPrimeAssemblyMesh. It exposes a part-mesh
 * count, lookup by uint id, the part-mesh id list, and save and load by BSTR file name.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPrimeMesh;

[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[Guid("4f5a61c5-8d08-48f0-bb6c-15f07f938b76")]
[ComImport]
[ClassInterface(ClassInterfaceType.None)]
public class _PrimeAssemblyMeshClass : IPrimeAssemblyMesh
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern uint NumPartMesh();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IPrimePartMesh GetPartMesh([In] uint id);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IAnsUINTColl GetPartMeshIdList();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string iFileName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void LoadFromFile(
      [MarshalAs(UnmanagedType.BStr), In] string iFileName);
}
