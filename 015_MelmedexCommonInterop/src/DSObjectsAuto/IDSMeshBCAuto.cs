/*
 * Declares a COM-imported dual interface through which managed code reads values from a native
 * object: node numbers and X/Y/Z components for forces, rotations, displacements, angles and
 * direct moments, heat and temperature entries, and per-id quantities such as pressure, bolt
 * force, convection, heat flux and radiation. Every member is read-only. Callers pair a Count
 * property with the index-based getters of the same group, or pass an id to the dsId-keyed
 * getters. All calls go to the native implementation behind the runtime-callable wrapper.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with a fixed Guid binds this declaration to an existing native interface, and
    /// InterfaceIsDual exposes it through both the vtable and IDispatch, so member order must match
    /// the native vtable slots. Reordering, inserting or removing members breaks early-bound calls
    /// even when the DispIds stay the same.
    /// </summary>
    [Guid("982af027-df5d-4ca1-80f9-7f97658cd91c"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IDSMeshBCAuto
    {
        /// <summary>
        /// Each get_X(int) method takes a parameter and is reached through a vtable slot; its
        /// DispId identifies the same member to late-bound IDispatch callers, so DispIds must stay
        /// unique across the interface.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        int get_ForceNode(int index);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        double get_ForceX(int index);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        double get_ForceY(int index);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        double get_ForceZ(int index);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        int get_RotXNode(int index);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        int get_RotYNode(int index);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        int get_RotZNode(int index);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        double get_RotX(int index);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        double get_RotY(int index);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        double get_RotZ(int index);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        int get_DispXNode(int index);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        double get_DispX(int index);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        int get_DispYNode(int index);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        double get_DispY(int index);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        int get_DispZNode(int index);
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        double get_DispZ(int index);
        /// <summary>
        /// The count properties put the DispId on both the property and its getter so that either
        /// lookup resolves to the same dispatch member; the interface itself puts no bound on the
        /// index that callers pass to the matching getters.
        /// </summary>
        [DispId(17)]
        int ForceCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] get; }
        [DispId(18)]
        int RotXCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] get; }
        [DispId(19)]
        int RotYCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] get; }
        [DispId(20)]
        int RotZCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }
        [DispId(21)]
        int DispXCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; }
        [DispId(22)]
        int DispYCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; }
        [DispId(23)]
        int DispZCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; }
        /// <summary>
        /// The heat and temperature getters return a value and a node number for the same index, so
        /// a caller reads entry i as the pair get_HeatNode(i) and get_Heat(i).
        /// </summary>
        [DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
        double get_Heat(int index);
        [DispId(25), MethodImpl(MethodImplOptions.InternalCall)]
        int get_HeatNode(int index);
        [DispId(26), MethodImpl(MethodImplOptions.InternalCall)]
        double get_Temp(int index);
        [DispId(27), MethodImpl(MethodImplOptions.InternalCall)]
        int get_TempNode(int index);
        /// <summary>
        /// The convection getters take an id rather than a running index, so ConvectionCount alone
        /// does not give their valid keys.
        /// </summary>
        [DispId(28), MethodImpl(MethodImplOptions.InternalCall)]
        double get_ConvectionFilm(int dsId);
        [DispId(29), MethodImpl(MethodImplOptions.InternalCall)]
        double get_ConvectionTemp(int dsId);
        [DispId(30)]
        int HeatCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; }
        [DispId(31)]
        int TempCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(31)] get; }
        [DispId(32)]
        int ConvectionCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] get; }
        /// <summary>
        /// MarshalAs(UnmanagedType.Struct) marshals the native VARIANT return into a managed
        /// object, so the caller must check its runtime type, for example an array, before using it
        /// as a table.
        /// </summary>
        [DispId(33), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_FilmCoefTable(int convecDSId);
        /// <summary>
        /// The evaluation type is returned as a plain int code that the interface does not define,
        /// so callers must interpret it from the native side's conventions.
        /// </summary>
        [DispId(34), MethodImpl(MethodImplOptions.InternalCall)]
        int get_FilmCoefEvalType(int convecDSId);
        [DispId(35), MethodImpl(MethodImplOptions.InternalCall)]
        double get_Pressure(int dsId);
        [DispId(36), MethodImpl(MethodImplOptions.InternalCall)]
        double get_PressureVecX(int dsId);
        [DispId(37), MethodImpl(MethodImplOptions.InternalCall)]
        double get_PressureVecY(int dsId);
        [DispId(38), MethodImpl(MethodImplOptions.InternalCall)]
        double get_PressureVecZ(int dsId);
        /// <summary>
        /// The bool return is marshaled using the default COM interop rules for bool, with no
        /// MarshalAs override.
        /// </summary>
        [DispId(39), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_HasLoad(int dsId);
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
        double get_BoltForceX(int dsId);
        [DispId(41), MethodImpl(MethodImplOptions.InternalCall)]
        double get_BoltForceY(int dsId);
        [DispId(42), MethodImpl(MethodImplOptions.InternalCall)]
        double get_BoltForceZ(int dsId);
        [DispId(43), MethodImpl(MethodImplOptions.InternalCall)]
        double get_BoltForce(int dsId);
        [DispId(44), MethodImpl(MethodImplOptions.InternalCall)]
        double get_HeatFlux(int dsId);
        /// <summary>
        /// The angle group follows the same node-plus-components pattern as forces, with one count
        /// and four getters per index.
        /// </summary>
        [DispId(45)]
        int AngleCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(45)] get; }
        [DispId(46), MethodImpl(MethodImplOptions.InternalCall)]
        int get_AngleNode(int index);
        [DispId(47), MethodImpl(MethodImplOptions.InternalCall)]
        double get_AngleX(int index);
        [DispId(48), MethodImpl(MethodImplOptions.InternalCall)]
        double get_AngleY(int index);
        [DispId(49), MethodImpl(MethodImplOptions.InternalCall)]
        double get_AngleZ(int index);
        /// <summary>
        /// The direct-moment getters mirror the force layout, so moment i is read as
        /// get_DirectMomentNode(i) together with its X, Y and Z components.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
        int get_DirectMomentNode(int index);
        [DispId(51), MethodImpl(MethodImplOptions.InternalCall)]
        double get_DirectMomentX(int index);
        [DispId(52), MethodImpl(MethodImplOptions.InternalCall)]
        double get_DirectMomentY(int index);
        [DispId(53), MethodImpl(MethodImplOptions.InternalCall)]
        double get_DirectMomentZ(int index);
        [DispId(54)]
        int DirectMomentCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] get; }
        /// <summary>
        /// The phase-angle and radiation getters share the dsId key with the pressure and bolt
        /// getters.
        /// </summary>
        [DispId(55), MethodImpl(MethodImplOptions.InternalCall)]
        double get_PhaseAngle(int dsId);
        [DispId(56), MethodImpl(MethodImplOptions.InternalCall)]
        double get_RadiationEms(int dsId);
        [DispId(57), MethodImpl(MethodImplOptions.InternalCall)]
        double get_RadiationTemp(int dsId);
    }
}
