/*
 * Exposes a COM object that reports mesh boundary-condition data (forces, rotations,
 * displacements, heat, temperature, convection, pressure, bolt loads, angles, direct moments,
 * radiation) to managed code. Every member is an extern stub: the runtime forwards each call
 * through COM interop to the object identified by the class GUID, so no logic runs on the managed
 * side. Node-based data comes in families where a Count property gives the number of entries and
 * paired index getters return the node id and its value or components. Other getters take a dsId
 * key instead of an index and return one value for that key.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this GUID makes construction with new create the COM object registered under
    /// that CLSID and wrap it in a runtime callable wrapper. ClassInterfaceType.None means no class
    /// interface is generated, so callers reach the members through IDSMeshBCAuto. FCanCreate marks
    /// the type library class as creatable.
    /// </summary>
    [ComImport]
    [Guid("dee6e8f2-c78e-4781-a81f-a266c8f2082b")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSMeshBCAutoClass : IDSMeshBCAuto
    {
        /// <summary>
        /// InternalCall with extern means the body is supplied by the interop runtime. The DispId
        /// must match the dispatch id the COM type library assigns to this member, or late-bound
        /// calls reach the wrong member. The index goes unchanged to the COM object with no managed
        /// range check. A failing HRESULT from the server surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern int get_ForceNode(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern double get_ForceX(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern double get_ForceY(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern double get_ForceZ(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern int get_RotXNode(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern int get_RotYNode(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern int get_RotZNode(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern double get_RotX(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern double get_RotY(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern double get_RotZ(int index);

        /// <summary>
        /// Displacement entries are not grouped like forces: each axis has its own node getter and
        /// its own count, so X, Y and Z lists can differ in length and order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern int get_DispXNode(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern double get_DispX(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern int get_DispYNode(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern double get_DispY(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern int get_DispZNode(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern double get_DispZ(int index);

        /// <summary>
        /// The getter carries the same DispId as the property so that both resolve to one dispatch
        /// member. These counts bound the index-based getters of the matching family: ForceCount
        /// goes with the Force getters, and each Rot and Disp axis count goes with its own axis.
        /// </summary>
        [DispId(17)]
        public virtual extern int ForceCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] get; }

        [DispId(18)]
        public virtual extern int RotXCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] get; }

        [DispId(19)]
        public virtual extern int RotYCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] get; }

        [DispId(20)]
        public virtual extern int RotZCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] get; }

        [DispId(21)]
        public virtual extern int DispXCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] get; }

        [DispId(22)]
        public virtual extern int DispYCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] get; }

        [DispId(23)]
        public virtual extern int DispZCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(23)] get; }

        /// <summary>
        /// Heat and temperature use the same index-plus-node pattern as forces, with one scalar per
        /// entry, bounded by HeatCount and TempCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern double get_Heat(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern int get_HeatNode(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern double get_Temp(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern int get_TempNode(int index);

        /// <summary>
        /// The dsId-keyed getters are not indexed by position, so ConvectionCount gives how many
        /// convection entries exist but not which dsId values are valid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern double get_ConvectionFilm(int dsId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern double get_ConvectionTemp(int dsId);

        [DispId(30)]
        public virtual extern int HeatCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(30)] get; }

        [DispId(31)]
        public virtual extern int TempCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(31)] get; }

        [DispId(32)]
        public virtual extern int ConvectionCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(32)] get; }

        /// <summary>
        /// The return is marshaled as a VARIANT, so the managed caller receives a boxed value or
        /// array whose shape is decided by the COM server and must be cast or inspected before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_FilmCoefTable(int convecDSId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern int get_FilmCoefEvalType(int convecDSId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern double get_Pressure(int dsId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern double get_PressureVecX(int dsId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern double get_PressureVecY(int dsId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern double get_PressureVecZ(int dsId);

        /// <summary>
        /// A bool return on a COM method is marshaled as VARIANT_BOOL by default, so any nonzero
        /// value reads as true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern bool get_HasLoad(int dsId);

        /// <summary>
        /// The three bolt components and the separate scalar BoltForce are each fetched by their
        /// own COM round trip. The shown code does not derive one from the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern double get_BoltForceX(int dsId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern double get_BoltForceY(int dsId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern double get_BoltForceZ(int dsId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        public virtual extern double get_BoltForce(int dsId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        public virtual extern double get_HeatFlux(int dsId);

        /// <summary>
        /// AngleCount bounds the index-based Angle getters, which return one node id and three
        /// components per entry, like the force family.
        /// </summary>
        [DispId(45)]
        public virtual extern int AngleCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(45)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern int get_AngleNode(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        public virtual extern double get_AngleX(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        public virtual extern double get_AngleY(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        public virtual extern double get_AngleZ(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern int get_DirectMomentNode(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern double get_DirectMomentX(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern double get_DirectMomentY(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern double get_DirectMomentZ(int index);

        /// <summary>
        /// DirectMomentCount bounds the DirectMoment getters, which use the same
        /// node-plus-three-components layout as the force and angle families.
        /// </summary>
        [DispId(54)]
        public virtual extern int DirectMomentCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(54)] get; }

        /// <summary>
        /// The final getters return dsId-keyed scalars, like pressure and heat flux. Each call
        /// crosses into the COM object, so reading many values means one interop call per value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        public virtual extern double get_PhaseAngle(int dsId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        public virtual extern double get_RadiationEms(int dsId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        public virtual extern double get_RadiationTemp(int dsId);
    }
}
