/*
 * Binds a COM-creatable physics region object into .NET so managed code can read and change it
 * through ordinary properties and methods. No member has a managed body. Each one is extern with
 * InternalCall, so the runtime forwards every call to the underlying COM object and marshals
 * arguments and results across the boundary. Strings cross as BSTRs, object values as IDispatch
 * pointers, and enums as their underlying integers. The members fall into identity and hierarchy,
 * an indexed tag list, geometry and physics selection, the acoustic and PML settings, and coupling
 * options.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with a Guid makes the runtime create the COM object for that class identifier when
    /// this class is constructed with new. ClassInterfaceType.None means no extra class interface
    /// is generated, so callers reach the members through the IDSPhysicsRegionAuto interface it
    /// implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, Guid("84237d94-ec48-4414-a27b-f589924a5e2f"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSPhysicsRegionAutoClass : IDSPhysicsRegionAuto
    {
        /// <summary>
        /// Name is the only string property here with both accessors. The BStr return and the
        /// in-only BStr parameter make the runtime convert between .NET strings and BSTRs in each
        /// direction. Both accessors share DispId 1 because they are the get and put of one
        /// dispatch member.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ID, Class, Parent, Children, Parameters, State and ParameterSet have getters only, so
        /// none of them can be assigned from managed code.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        public virtual extern int Class
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Parent, Children, Parameters and ParameterSet come back as IDispatch pointers wrapped in
        /// a runtime callable wrapper typed as object. Callers must cast to a known interface or
        /// use late binding to work with them.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(5)]
        public virtual extern object Children
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(6)]
        public virtual extern object Parameters
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// State arrives as the numeric value of eObjectState. A number the enum does not name
        /// still comes through, because enum marshaling does not check membership.
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(8)]
        public virtual extern object ParameterSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(8)]
            get;
        }

        /// <summary>
        /// The tag list is an indexed property split into get_Tag and set_Tag, which is why both
        /// carry DispId 0x2716 (10006): through IDispatch they are the get and put of one member.
        /// The index is a uint, so a negative index cannot be passed, and TagCount at 0x2712 is the
        /// count exposed alongside it.
        /// </summary>
        [DispId(0x2716)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        /// <summary>
        /// set_Tag sends newVal in only, so nothing is copied back into the caller's string.
        /// </summary>
        [DispId(0x2716)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// AddTag at 0x270b, RemoveTag at 0x270c and get_IsTagInUse at 0x270d take the tag text
        /// itself rather than an index. These calls identify tags by value, while get_Tag and
        /// set_Tag use position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x270b)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x270c)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// get_IsTagInUse is a parameterized getter written as a method. With no MarshalAs on its
        /// result, the bool uses the COM interop default, VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x270d)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(0x2712)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)]
            get;
        }

        /// <summary>
        /// AddFigure (0x3a, 58) and AddImage (0x45, 69) take no arguments and hand back the new
        /// object as an IDispatch pointer wrapped as object. Their DispIds sit apart from their
        /// neighbours because dispatch goes by the number, not by declaration order.
        /// </summary>
        [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// GeometryDefineBy is a readable and writable enum, and the In attribute on its setter
        /// marks the value as passed to the COM object only.
        /// </summary>
        [DispId(11)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            [param: In]
            set;
        }

        /// <summary>
        /// GeometrySelection has only a setter, so a selection can be assigned but not read back
        /// through this property. The value is sent as an IDispatch pointer.
        /// </summary>
        [DispId(12)]
        public virtual extern object GeometrySelection
        {
            [param: MarshalAs(UnmanagedType.IDispatch), In]
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// ComponentSelection is a plain int. Its DispId 0x12 (18) is numbered after the members at
        /// 13 through 0x11 (17), even though it is declared before them.
        /// </summary>
        [DispId(0x12)]
        public virtual extern int ComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
            [param: In]
            set;
        }

        /// <summary>
        /// ElectricCurrentPhySelection, ThermalPhySelection, StructuralPhySelection,
        /// AcousticsPhySelection and ElectricChargePhySelection are separate bool switches with
        /// their own DispIds, so each is read and written on its own. IsMoreThanOnePhysicsDefined
        /// is a separate read-only query and is not computed from them here.
        /// </summary>
        [DispId(13)]
        public virtual extern bool ElectricCurrentPhySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [param: In]
            set;
        }

        [DispId(14)]
        public virtual extern bool ThermalPhySelection
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            [param: In]
            set;
        }

        /// <summary>
        /// Suppressed sits among the selection flags at DispId 15 but is an independent bool with
        /// its own getter and setter.
        /// </summary>
        [DispId(15)]
        public virtual extern bool Suppressed
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x10)]
        public virtual extern bool StructuralPhySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
            [param: In]
            set;
        }

        [DispId(0x11)]
        public virtual extern bool AcousticsPhySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
            get;
            [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern void SelectInvalidBodies();
        /// <summary>
        /// get_UnitTypeByDispid, get_UnitStringByDispid and get_ParamNameByDispid take a plain int
        /// and return an int or a BSTR string. The DispIds in this class are ints too, for example
        /// 0x33 (51) on ReferencePressure. Nothing on the managed side checks that a passed number
        /// belongs to a declared member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);
        [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// ReferencePressure (0x33) and ReferenceStaticPressure (0x34) are doubles passed by value
        /// in both directions. No range check happens on the managed side, so any double, NaN
        /// included, is handed to the COM object.
        /// </summary>
        [DispId(0x33)]
        public virtual extern double ReferencePressure
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
            get;
            [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x34)]
        public virtual extern double ReferenceStaticPressure
        {
            [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// AcousticElementType, SymmetricModalFormulation, ElementMorphing, FluidBehavior and
        /// ArtificiallyMatchedLayersCondition occupy 0x35 through 0x39 in declaration order, and
        /// all of them are read-write. The enum ones marshal as underlying integers and
        /// SymmetricModalFormulation as a bool.
        /// </summary>
        [DispId(0x35)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSAcousticElementType AcousticElementType
        {
            [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x36)]
        public virtual extern bool SymmetricModalFormulation
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
            [param: In]
            set;
        }

        [DispId(0x37)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSAcousticElementMorphing ElementMorphing
        {
            [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)]
            [param: In]
            set;
        }

        [DispId(0x38)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSAcousticFluidBehavior FluidBehavior
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x38)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
            [param: In]
            set;
        }

        [DispId(0x39)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSArtificiallyMatchedLayersCondition ArtificiallyMatchedLayersCondition
        {
            [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
            [param: In]
            set;
        }

        /// <summary>
        /// PMLElementCoordinateSystemSelection is an int at 0x3b (59). The next member's DispId(60)
        /// is written in decimal but equals 0x3c, so the PML block runs from 0x3b to 0x44 without a
        /// gap.
        /// </summary>
        [DispId(0x3b)]
        public virtual extern int PMLElementCoordinateSystemSelection
        {
            [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
            [param: In]
            set;
        }

        [DispId(60)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSAcousticPMLRegionType PMLRegionType
        {
            [DispId(60), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(60), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The six per-axis doubles PMLNegXReflectionCoeff through PMLPosZReflectionCoeff take
        /// DispIds 0x3d to 0x42, in negative-then-positive order for X, Y and Z. PMLReflectionCoeff
        /// at 0x43 is a separate double, and setting one of them changes none of the others on the
        /// managed side.
        /// </summary>
        [DispId(0x3d)]
        public virtual extern double PMLNegXReflectionCoeff
        {
            [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x3e)]
        public virtual extern double PMLPosXReflectionCoeff
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)]
            [param: In]
            set;
        }

        [DispId(0x3f)]
        public virtual extern double PMLNegYReflectionCoeff
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)]
            [param: In]
            set;
        }

        [DispId(0x40)]
        public virtual extern double PMLPosYReflectionCoeff
        {
            [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)]
            [param: In]
            set;
        }

        [DispId(0x41)]
        public virtual extern double PMLNegZReflectionCoeff
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)]
            [param: In]
            set;
        }

        [DispId(0x42)]
        public virtual extern double PMLPosZReflectionCoeff
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)]
            [param: In]
            set;
        }

        [DispId(0x43)]
        public virtual extern double PMLReflectionCoeff
        {
            [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)]
            [param: In]
            set;
        }

        [DispId(0x44)]
        public virtual extern bool PMLEvanescentWaveAttenuation
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)]
            get;
            [DispId(0x44), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// DispId(70) is 0x46, the slot right after AddImage's 0x45. ThermalStrain and
        /// ThermoelasticDamping follow at 0x47 and 0x48, both read-write enums.
        /// </summary>
        [DispId(70)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSPMLReflectionCoeffType PMLReflectionCoeffType
        {
            [DispId(70), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(70), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x47)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSThermalStrainCouplingType ThermalStrain
        {
            [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x48)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSThermoelasticDampingType ThermoelasticDamping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x48)]
            get;
            [DispId(0x48)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// IsMoreThanOnePhysicsDefined has no setter. Its bool comes from the COM object on every
        /// read, since extern properties hold no managed state.
        /// </summary>
        [DispId(0x49)]
        public virtual extern bool IsMoreThanOnePhysicsDefined
        {
            [DispId(0x49)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// ElectricChargePhySelection (0x14, 20) and Piezoelectric (0x4a, 74) are bool switches
        /// declared next to each other with far-apart DispIds. Each one is read and written
        /// independently.
        /// </summary>
        [DispId(0x14)]
        public virtual extern bool ElectricChargePhySelection
        {
            [DispId(0x14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x14)]
            [param: In]
            set;
        }

        [DispId(0x4a)]
        public virtual extern bool Piezoelectric
        {
            [DispId(0x4a)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// ElectricPhySelection is a uint at 0x15 (21), unlike the bool switches around it, so it
        /// carries a number rather than an on/off flag. Its setter passes the value in only.
        /// </summary>
        [DispId(0x15)]
        public virtual extern uint ElectricPhySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
            get;
            [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
}
