/*
 * A dual COM interface holding three read-only assembly settings, a unit system and two bool
 * switches; being dual, it can be called through the vtable or through IDispatch with DispIds 1 to
 * 3.
 */
namespace Melmedex.Common.Interop.ModelAssembly
{
    using Melmedex.Common.Interop.DSPartMgr;
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("65894d03-8e60-4dc5-875e-069cae774611")]
    public interface IModelAssemblyOptions
    {
        [DispId(1)]
        eUnitType UnitSystem { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }

        [DispId(2)]
        bool GroupObjectsBySource { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; }

        [DispId(3)]
        bool PreviewMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; }
    }
}
