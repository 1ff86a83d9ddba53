/*
 * Declares two dual COM interfaces. The first is a lattice definition exposing ids, row, column
 * and ring counts, a frame origin and axes, Cartesian or hexagonal cell dimensions, and per-cell
 * universe assignments. The second is a collection that creates, looks up and processes such
 * definitions. AddNew and both search methods return ITripoliLatticeDefinition interface pointers,
 * which a caller can then configure through the definition's setters. As with any dual interface,
 * vtable slots follow declaration order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.AGDBObjects;
using Melmedex.AGMUtilitiesObjects;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsConstants;
using Melmedex.Common.Interop.agmTypes;

namespace Melmedex.Common.Interop.AGObjects
{
    [ComImport]
    [Guid("6A0FD292-EF99-46CA-9345-9DD1925BD69F")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITripoliLatticeDefinition
    {
        /// <summary>
        /// A cell is addressed by the int pair i and j together with a LatticeMatrixDefinitionType
        /// value; the universe id is an int passed by value.
        /// </summary>
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetCellUniverse(
            [In()] int i, 
            [In()] int j, 
            [In()] LatticeMatrixDefinitionType coordinates,
            [In()] int universeId);

        [DispId(2)]
        int FilledBodyId { [DispId(2)]	[MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// FilledBodyUniverseId is read-write, whereas FilledBodyId beside it is read-only; AddNew
        /// takes both a filled body id and a universe id.
        /// </summary>
        [DispId(3)]
        int FilledBodyUniverseId { [DispId(3)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(3)] [MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In()] set; }

        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void 
        SetFrameOrigin([In()]double x,[In()]double y,[In()]double z);

        /// <summary>
        /// Each axis is marshaled as a C-style array with SizeConst 3, so callers pass three
        /// double[] arrays of at least three elements each.
        /// </summary>
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void 
        SetFrameAxes(
            [In()] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] x, 
            [In()] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] y,
            [In()] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] z);

        /// <summary>
        /// The Cartesian get and set pair uses three doubles and the hexagonal pair uses two; both
        /// getters return their values through out parameters that the callee writes.
        /// </summary>
        [DispId(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetCartesianCellDimension(out double length, out double width, out double thickness);

        [DispId(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetCartesianCellDimension([In()] double length, [In()] double width, [In()] double thickness);

        [DispId(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetHexagonalCellDimension(out double radius, out double thickness);

        [DispId(9)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetHexagonalCellDimension([In()] double radius, [In()] double thickness);

        [DispId(10)]
        int UniverseId { [DispId(10)] [MethodImplAttribute(MethodImplOptions.InternalCall)]get; }

        [DispId(11)]
        int RowCount { [DispId(11)] [MethodImplAttribute(MethodImplOptions.InternalCall)]get; }

        [DispId(12)]
        int ColumnCount { [DispId(12)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

        [DispId(13)]
        int RingCount { [DispId(13)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

        [DispId(14)]
        int Id { [DispId(14)] [MethodImplAttribute(MethodImplOptions.InternalCall)]get; }
    }

    [ComImport]
    [Guid("041AE7EF-FB9D-4140-9933-D7B3D952CEAA")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITripoliLatticeDefinitionCollection
    {
        [DispId(1)]
        int Size { [DispId(1)]	[MethodImplAttribute(MethodImplOptions.InternalCall)]	get; }

        /// <summary>
        /// AddNew takes six ints by value, including the lattice type as a plain int, and returns
        /// the new definition as a COM interface pointer.
        /// </summary>
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITripoliLatticeDefinition 
        AddNew([In()] int latticeId, 
               [In()] int latticeType, 
               [In()] int rowCount, 
               [In()] int columnCount,
               [In()]int filledBodyId, [In()]int universeId);

        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITripoliLatticeDefinition Search([In()] int latticeId);

        /// <summary>
        /// The universe collection is passed in as a COM interface pointer, and the method returns
        /// nothing.
        /// </summary>
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void 
        CleanUpVolumeDuplicatesInParents
        ([MarshalAs(UnmanagedType.Interface)] ITripoliUniverseDefinitionCollection universes);

        /// <summary>
        /// Looks up a definition by filled body id, instead of by the lattice id that Search takes.
        /// </summary>
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITripoliLatticeDefinition SearchByFilledBodyId([In()]int filledBodyId);
    }
}
