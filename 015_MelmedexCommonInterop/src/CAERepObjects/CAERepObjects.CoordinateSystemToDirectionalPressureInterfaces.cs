/*
 * Declares COM interfaces, bound by vtable, through which managed code calls native objects for
 * coordinate systems, coupling conditions, currents, attribute definitions, a database, and
 * directional force intensity and pressure loads. Each interface is matched to its native
 * counterpart only by its Guid and by the order of its members, which the runtime maps to vtable
 * slots in declaration order. A failed HRESULT from any call is raised as a managed exception, and
 * the declared return type stands for the native out-retval parameter. Strings cross as BSTRs and
 * object results come back as runtime-callable wrappers.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects
{
    /// <summary>
    /// The Guid must equal the native interface ID, because QueryInterface is asked for this value
    /// when a native object is cast to this type.
    /// </summary>
    [ComImport]
    [Guid("bd497d09-515f-436a-a33e-823e3a129a39")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAECoordinateSystemRep
    {
        /// <summary>
        /// The DispId values are not used for calls on an interface derived from IUnknown, so
        /// keeping the slot order matters more than the numbers. Inserting, deleting or reordering
        /// a member here shifts every later slot and calls the wrong native method.
        /// </summary>
        [DispId(1)]
        void clear();

        [DispId(2)]
        void resetOrigin();

        [DispId(3)]
        void resetOrientation();

        /// <summary>
        /// The returned vector is a new wrapper around a native object, and the axis it gives
        /// depends on the direction value passed in.
        /// </summary>
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEVector3D getAxis([In] _eANS_Directions eDir);

        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEPoint3D getOrigin();

        /// <summary>
        /// A managed bool in a COM interface method is marshaled by default as VARIANT_BOOL, so the
        /// native side must return that type for the result to read correctly.
        /// </summary>
        [DispId(9)]
        bool applyLocalRotation([In] _eANS_Directions eDir, [In] double dAngleInDegrees);

        [DispId(13)]
        void orientUsingEulerAngleSequence([In] double dThetaXYDegrees, [In] double dThetaYZDegrees, [In] double dThetaZXDegrees);

        /// <summary>
        /// One direction is matched exactly and the other only approximately, so the order of the
        /// arguments matters: swapping the two vector and direction pairs changes which one is kept
        /// as given.
        /// </summary>
        [DispId(14)]
        void orientUsingDirectionVectors([In][MarshalAs(UnmanagedType.Interface)] ICAEVector3D pVectorToObeyExactly, [In] _eANS_Directions obeyExactlyWithDirection, [In][MarshalAs(UnmanagedType.Interface)] ICAEVector3D VectorToObeyApproximately, [In] _eANS_Directions obeyApproximatelyWithDirection);

        /// <summary>
        /// The localToWorld and worldToLocal methods come as four pairs, one for each geometric
        /// type, and each pair must keep its place in this sequence.
        /// </summary>
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEPoint3D localToWorldByPoint3D([In][MarshalAs(UnmanagedType.Interface)] ICAEPoint3D pLocalPoint3D);

        [DispId(16)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEMatrix3X3 localToWorldByMatrix3X3([In][MarshalAs(UnmanagedType.Interface)] ICAEMatrix3X3 pLocalMatrix);

        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEVector3D localToWorldByVector3D([In][MarshalAs(UnmanagedType.Interface)] ICAEVector3D pLocalVector3D);

        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEForceMoment localToWorldByForceMoment([In][MarshalAs(UnmanagedType.Interface)] ICAEForceMoment pLocalForceMoment);

        [DispId(19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEPoint3D worldToLocalByPoint3D([In][MarshalAs(UnmanagedType.Interface)] ICAEPoint3D pWorldPoint3D);

        [DispId(20)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEMatrix3X3 worldToLocalByMatrix3X3([In][MarshalAs(UnmanagedType.Interface)] ICAEMatrix3X3 pWorldMatrix);

        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEVector3D worldToLocalByVector3D([In][MarshalAs(UnmanagedType.Interface)] ICAEVector3D pWorldVector3D);

        [DispId(22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEForceMoment worldToLocalByForceMoment([In][MarshalAs(UnmanagedType.Interface)] ICAEForceMoment pWorldForceMoment);

        /// <summary>
        /// Each property takes two slots, getter then setter, in the order written.
        /// </summary>
        [DispId(24)]
        uint SolverCoordNumber { [DispId(24)] get; [DispId(24)][param: In] set; }

        [DispId(25)]
        string Type { [return: MarshalAs(UnmanagedType.BStr)][DispId(25)] get; [DispId(25)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(26)]
        bool IsGlobal { [DispId(26)] get; [DispId(26)][param: In] set; }

        /// <summary>
        /// Param1 and Param2 need a units string on both read and write, so they are declared as
        /// explicit get_ and set_ methods instead of properties. Getter and setter share one DispId
        /// but fill two adjacent slots.
        /// </summary>
        [DispId(27)]
        double get_Param1([In][MarshalAs(UnmanagedType.BStr)] string bsUnits);

        [DispId(27)]
        void set_Param1([In][MarshalAs(UnmanagedType.BStr)] string bsUnits, double dParam1);

        [DispId(28)]
        double get_Param2([In][MarshalAs(UnmanagedType.BStr)] string bsUnits);

        [DispId(28)]
        void set_Param2([In][MarshalAs(UnmanagedType.BStr)] string bsUnits, [In] double dParam2);

        /// <summary>
        /// Singularity1 sits after Param2 even though its DispId is lower, because only declaration
        /// order fixes the slot.
        /// </summary>
        [DispId(23)]
        int Singularity1 { [DispId(23)] get; [DispId(23)][param: In] set; }

        [DispId(29)]
        int Singularity2 { [DispId(29)] get; [DispId(29)][param: In] set; }
    }

    /// <summary>
    /// Every member of this interface is a read-write property, so its ten slots run in the written
    /// order, each getter followed by its setter.
    /// </summary>
    [ComImport]
    [Guid("377c9b35-e630-4363-9d7c-1c69bd86e384")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAECouplingConditionRep
    {
        [DispId(2)]
        string Scoping { [DispId(2)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        string GeometryDefineBy { [DispId(3)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(3)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(4)]
        string DOFSelection { [DispId(4)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(4)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(5)]
        uint RefCoordSysId { [DispId(5)] get; [DispId(5)][param: In] set; }

        [DispId(6)]
        uint NamedSelectionId { [DispId(6)] get; [DispId(6)][param: In] set; }
    }

    [ComImport]
    [Guid("66db9a6c-ce43-4cf1-81d0-838d4d55b445")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAECurrent
    {
        [DispId(1)]
        string Scoping { [DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Here the setter is declared before the getter, so the native vtable must hold the setter
        /// first. Putting the two in the usual order would swap the calls.
        /// </summary>
        [DispId(2)]
        void set_PhaseAngle([In][MarshalAs(UnmanagedType.BStr)] string bsUnits, [In] double dPhaseAngle);

        [DispId(2)]
        double get_PhaseAngle([In][MarshalAs(UnmanagedType.BStr)] string bsUnits);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEBCScalar getScalar();
    }

    /// <summary>
    /// String properties pass BSTRs both ways, and the marshaler frees the BSTR returned by each
    /// getter after copying it into a managed string.
    /// </summary>
    [ComImport]
    [Guid("9faae419-b8cc-4844-a2e7-bdf80b6ecee5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEDAAttribute
    {
        [DispId(1)]
        string AttributeName { [DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        string AttributeType { [DispId(2)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        string Application { [DispId(3)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(3)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Validation and AttributeIDs in the group interface below exchange whole vector objects,
        /// so a setter hands the native side a reference to a COM object and does not copy its
        /// contents.
        /// </summary>
        [DispId(4)]
        ICAEVector Validation { [DispId(4)][return: MarshalAs(UnmanagedType.Interface)] get; [DispId(4)][param: In][param: MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(5)]
        string Default { [DispId(5)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }
    }

    [ComImport]
    [Guid("b9b3b542-66e2-4a29-a734-e21d5b872de1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEDAAttributeGroup
    {
        [DispId(1)]
        string GroupType { [DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        string GroupSubtype { [DispId(2)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        ICAEVector AttributeIDs { [DispId(3)][return: MarshalAs(UnmanagedType.Interface)] get; [DispId(3)][param: In][param: MarshalAs(UnmanagedType.Interface)] set; }
    }

    /// <summary>
    /// No members carry DispIds, so only their order and signatures tie this interface to the
    /// native object.
    /// </summary>
    [ComImport]
    [Guid("98dacaea-ef97-4014-b235-2ed7752800a9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEDatabase
    {
        void save([In][MarshalAs(UnmanagedType.BStr)] string fileName);

        void resume([In][MarshalAs(UnmanagedType.BStr)] string fileName);

        /// <summary>
        /// The identity argument picks which stored object to load from the file.
        /// </summary>
        void resumeObject([In][MarshalAs(UnmanagedType.BStr)] string fileName, [In][MarshalAs(UnmanagedType.Interface)] ICAEIdentity pId);

        /// <summary>
        /// NextId has only a getter and LastId only a setter, so each takes one slot and the two
        /// cannot be used to read back a value that was written.
        /// </summary>
        uint NextId { get; }

        uint LastId { [param: In] set; }

        /// <summary>
        /// getCAERep, getObject and getFactory each return a wrapper whose native object the
        /// runtime releases when the wrapper is collected or released explicitly.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEObject getCAERep();

        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEObject getObject([In][MarshalAs(UnmanagedType.Interface)] ICAEIdentity pId);

        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEFactory getFactory();

        [return: MarshalAs(UnmanagedType.BStr)]
        string getDirectory();
    }

    /// <summary>
    /// This interface and the directional pressure one below share the same layout, a Scoping
    /// property and then getVector, but their different Guids keep them distinct interfaces.
    /// </summary>
    [ComImport]
    [Guid("9c0105a6-131e-432e-a8ec-28f4eb784233")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEDirectionalForceIntensity
    {
        [DispId(2)]
        string Scoping { [DispId(2)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEBCVector getVector();
    }

    /// <summary>
    /// The load's values are reached through the vector object that getVector returns, not through
    /// members of this interface.
    /// </summary>
    [ComImport]
    [Guid("24dad312-f100-47b8-914f-66cf617564ba")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEDirectionalPressure
    {
        [DispId(2)]
        string Scoping { [DispId(2)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEBCVector getVector();
    }
}
