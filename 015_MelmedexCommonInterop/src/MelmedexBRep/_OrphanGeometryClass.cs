/*
 * Exposes a creatable COM class for IABrOrphanGeometry. Its only member, Load, is forwarded to the
 * native object and hidden from IntelliSense by EditorBrowsable(Never), while staying callable.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using System.Security.Permissions;

[ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("a4cb8ac9-f673-4d20-a4e2-8fbfa9009f7e")]
public class _OrphanGeometryClass : IABrOrphanGeometry
{
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [DispId(1)]
    public virtual extern void Load();
}
