/*
 * Declares an unmanaged COM interface for one entity reported by a query, the object handed to
 * QueryResultCallbackDelegate, holding its kind and two unsigned ids.
 */
namespace Melmedex.Common.Interop.GBACore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("baacb869-0723-45b1-a626-bb2a60c95bcf"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGBAQueryableEntity
    {
        /// <summary>
        /// The enum is not range-checked, so a value outside the named QueryableEntityType members
        /// can arrive here; DispIds have no effect on these IUnknown vtable calls.
        /// </summary>
        [DispId(1)]
        QueryableEntityType EntityType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In] set; }

        [DispId(2)]
        uint FirstId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [param: In] set; }

        [DispId(3)]
        uint SecondId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [param: In] set; }
    }
}
