/*
 * Declares a creatable COM class identified by its Guid. Constructing it makes the runtime create
 * the COM object, and UpdateProgress passes two integers to that object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMesher;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[Guid("0005e25a-1396-47c3-a0da-ab1b02bc8ab6")]
public class _CMeshProgressClass : IMeshProgress
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern void UpdateProgress([In] int iPercentComplete, [In] int iStage);
}
