/*
 * Declares a creatable COM class whose one method passes three objects to the COM component as
 * IUnknown pointers and returns nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMesher;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[Guid("8b5e2754-49be-492a-ac22-6f16205de65d")]
public class _DSAnsQMorphClass : IDSAnsQMorph
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void QMorph([MarshalAs(UnmanagedType.IUnknown)] object pbrep, [MarshalAs(UnmanagedType.IUnknown)] object pOriginalMesh, [MarshalAs(UnmanagedType.IUnknown)] object progressIndicator);
}
