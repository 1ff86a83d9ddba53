/*
 * Declares two COM interfaces through which managed code reaches native objects: a collection that
 * creates definitions with AddNew or finds one by integer id with Search, and the definition
 * itself, which holds body ids, an origin point and orientation settings. Both are dual
 * interfaces, so callers may bind through the vtable or by DispId. Vtable slots follow declaration
 * order, so members must not be reordered, and each Guid must match the registered type.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InternalCall members have no managed body; the runtime forwards each call to the wrapped COM
    /// object.
    /// </summary>
    [Guid("eb11bf80-0d0c-476d-b2e4-bd867d776e0c")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITripoliUniverseDefinition
    {
        [DispId(1)]
        int BodyCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        int Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void AddBody([In] int bodyId);

        [DispId(4)]
        bool IsFictive { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        /// <summary>
        /// The origin is passed as three separate doubles rather than a structure, so each
        /// coordinate is marshaled as its own out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void GetOrigin(out double x, out double y, out double z);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void SetOrigin([In] double x, [In] double y, [In] double z);

        [DispId(7)]
        bool IsRotatedCounterClockwise { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        [DispId(8)]
        agmTypes.ansLatticeAxisOrientation AxisOrientation { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; }
    }

    [Guid("169aff2f-25d4-47b2-9b1e-665eeef3f2a8")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITripoliUniverseDefinitionCollection
    {
        [DispId(1)]
        int Size { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        ITripoliUniverseDefinition AddNew();

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        ITripoliUniverseDefinition Search([In] int universeId);
    }
}
