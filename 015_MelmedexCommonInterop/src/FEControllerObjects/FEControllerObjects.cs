/*
 * Declares runtime-callable wrapper classes for four COM coclasses: plugin settings, a single
 * contact definition, a set of contact definitions, and a set of constraints. None of the members
 * has a managed body; each is extern with InternalCall, so every property access or method call is
 * forwarded by the runtime to the underlying COM object through the interface the class
 * implements. The collection classes hand out and accept the same item interfaces, so callers
 * usually get an item from a set, read or set its properties, and then use Add, Clear or Remove on
 * that set. Marshalling attributes fix the wire types: BSTR for strings, interface pointers for
 * objects.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the CLSID, so creating this class with new asks COM to create that coclass.
    /// ClassInterface 0 is ClassInterfaceType.None, which means no extra class interface is
    /// generated and callers must go through the implemented interface. TypeLibType 2 is the
    /// FCanCreate flag.
    /// </summary>
    [ClassInterface((short) 0), ComImport, Guid("788054d8-0b0c-4295-b3ee-36073cf3a9d2"), TypeLibType((short) 2)]
    public class _FEControllerPluginSettingsClass : FEControllerObjects.IFEControllerPluginSettings
    {
        /// <summary>
        /// The getter returns an interface pointer wrapped as an IAnsBSTRColl. The setter passes
        /// the caller's collection object across as an interface pointer, not as a managed copy.
        /// </summary>
        [DispId(8)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl SupportFiles { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        /// <summary>
        /// Both accessors marshal as BSTR. The interop layer converts between the managed string
        /// and the COM string on each call, so repeated reads make a new managed string each time.
        /// </summary>
        [DispId(1)]
        public virtual extern string TemplateFileName { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// A bool with no MarshalAs uses the COM default for interface members, VARIANT_BOOL, where
        /// true is -1 on the native side.
        /// </summary>
        [DispId(2)]
        public virtual extern bool MaterialsOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
        
        /// <summary>
        /// UnitSystem is a plain int and UnitSystemName is a separate BSTR property. Nothing here
        /// keeps the two in step, so a caller that changes one must set the other itself.
        /// </summary>
        [DispId(3)]
        public virtual extern int UnitSystem { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }

        /// <summary>
        /// The enum travels as its underlying integer. A value outside the declared members is
        /// still passed through unchanged.
        /// </summary>
        [DispId(4)]
        public virtual extern FEControllerObjects._eFECBodyGrouping BodyGrouping { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        [DispId(5)]
        public virtual extern string UnitSystemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        public virtual extern bool ProcessCoordSystems { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In] set; }
        
        /// <summary>
        /// Uses the same VARIANT_BOOL marshalling as MaterialsOnly and ProcessCoordSystems.
        /// </summary>
        [DispId(7)]
        public virtual extern bool ProcessMesh200FromCdb { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }
    }
    /// <summary>
    /// A separate coclass holds one contact definition. Members are declared in a different order
    /// from their DispIds, which is harmless because each accessor carries its DispId explicitly.
    /// </summary>
    [ClassInterface((short) 0), ComImport, Guid("019fdf57-9e2d-4469-a375-e86cd11ebf7f"), TypeLibType((short) 2)]
    public class _FEContactPropertiesClass : FEControllerObjects.IFEContactProperties
    {
        /// <summary>
        /// Many contact settings are exposed as raw ints rather than enums. The valid ranges are
        /// decided by the COM implementation and are not checked here.
        /// </summary>
        [DispId(7)]
        public virtual extern int ContactFormulation { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        [DispId(8)]
        public virtual extern int ContactInitialEffect { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; }

        [DispId(10)]
        public virtual extern int UseAutoThermalConductance { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }

        /// <summary>
        /// Numeric contact parameters such as stiffness, offsets, friction and pinball values
        /// travel as 8-byte doubles, with no unit conversion in this layer.
        /// </summary>
        [DispId(11)]
        public virtual extern double NormalStiffness { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In] set; }

        [DispId(17)]
        public virtual extern int ContactSearchDirection { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] [param: In] set; }

        [DispId(18)]
        public virtual extern int UseVirtualShellsAtEdges { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] [param: In] set; }

        [DispId(20)]
        public virtual extern int ContactType { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [param: In] set; }

        [DispId(23)]
        public virtual extern int UseThermal { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [param: In] set; }

        [DispId(24)]
        public virtual extern int ContactBehavior { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] [param: In] set; }

        /// <summary>
        /// SourceComponentId and TargetComponentId are writable single ids. The NumberOfSourceIds
        /// and NumberOfTargetIds counts further down are read-only.
        /// </summary>
        [DispId(25)]
        public virtual extern int SourceComponentId { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] [param: In] set; }

        [DispId(26)]
        public virtual extern int TargetComponentId { [MethodImpl(MethodImplOptions.InternalCall), DispId(26)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(26)] [param: In] set; }

        [DispId(27)]
        public virtual extern double TargetEdgeExtensionFactor { [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] [param: In] set; }

        [DispId(28)]
        public virtual extern double InitalContactClosure { [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] [param: In] set; }

        [DispId(29)]
        public virtual extern double MaxFrictionStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] [param: In] set; }

        [DispId(30)]
        public virtual extern double AllowElasticSlip { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [param: In] set; }

        [DispId(31)]
        public virtual extern double ExpoDecayCoeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(31)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(31)] [param: In] set; }

        [DispId(32)]
        public virtual extern double StaticDynamicRatio { [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] [param: In] set; }

        [DispId(33)]
        public virtual extern int IsUnsymmetricMatrix { [MethodImpl(MethodImplOptions.InternalCall), DispId(33)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(33)] [param: In] set; }

        [DispId(34)]
        public virtual extern int IsContactfromMelmedex { [MethodImpl(MethodImplOptions.InternalCall), DispId(34)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(34)] [param: In] set; }

        /// <summary>
        /// C# cannot declare an indexed property on a class, so the COM parameterized property
        /// KeyOpts appears as this setter and the matching get_KeyOpts. Both share DispId 35, and
        /// kOpt picks which option is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
        public virtual extern void set_KeyOpts(int kOpt, [In] int newVal);
        /// <summary>
        /// The setter half of the parameterized property RealConstants, which shares DispId 36 with
        /// get_RealConstants. The real argument selects the slot that receives newVal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(36)]
        public virtual extern void set_RealConstants(int real, [In] double newVal);

        [DispId(9)]
        public virtual extern int UseProgControlledFKN { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In] set; }

        [DispId(12)]
        public virtual extern double ThermalConductance { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In] set; }

        [DispId(13)]
        public virtual extern double UserOffset { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In] set; }

        [DispId(14)]
        public virtual extern int PinballType { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In] set; }

        [DispId(15)]
        public virtual extern double PinballFactor { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [param: In] set; }

        [DispId(16)]
        public virtual extern double PinballRadius { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] [param: In] set; }

        [DispId(19)]
        public virtual extern string ContactName { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(21)]
        public virtual extern double Dist { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] [param: In] set; }

        [DispId(22)]
        public virtual extern double FrictionalCoeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [param: In] set; }

        /// <summary>
        /// Reads back the value stored by set_KeyOpts for the same kOpt. The two calls must use the
        /// same index to refer to the same option.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
        public virtual extern int get_KeyOpts(int kOpt);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(36)]
        public virtual extern double get_RealConstants(int real);

        /// <summary>
        /// Gives the number of valid lId arguments for get_GeomEntityBySourceId. The interop layer
        /// does not check bounds, so an out-of-range id fails or succeeds as the COM object
        /// decides.
        /// </summary>
        [DispId(1)]
        public virtual extern int NumberOfSourceIds { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        [DispId(2)]
        public virtual extern int NumberOfTargetIds { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        /// <summary>
        /// Id and Name use DispIds 5 and 6, while ContactName uses 19. These are three separate
        /// properties, and setting Name does not change ContactName in this wrapper.
        /// </summary>
        [DispId(5)]
        public virtual extern int Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }

        [DispId(6)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Looks up a geometry entity number by source id. It pairs with NumberOfSourceIds, just as
        /// get_GeomEntityByTargetId pairs with NumberOfTargetIds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern int get_GeomEntityBySourceId([In] int lId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern int get_GeomEntityByTargetId([In] int lId);
    }

    /// <summary>
    /// Collection coclass of contact definitions, reached either by position or by id.
    /// </summary>
    [ClassInterface((short) 0), ComImport, Guid("9f64144d-c952-4a32-b7d1-256c7ec96652"), TypeLibType((short) 2)]
    public class _FEContactPropertiesSetClass : FEControllerObjects.IFEContactPropertiesSet
    {
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        /// <summary>
        /// Reverse lookup that returns the position of a given contact object in the set. The
        /// caller passes an interface pointer, so the COM side decides what counts as the same
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern int get_IndexOf([In, MarshalAs(UnmanagedType.Interface)] FEControllerObjects.IFEContactProperties pIFEContactProperties);
        /// <summary>
        /// Positional access takes an index, while get_ItemById looks up by the contact's Id.
        /// Passing one kind of number where the other is expected selects a different entry or none
        /// at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern FEControllerObjects.IFEContactProperties get_Item([In] int lIndex);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern FEControllerObjects.IFEContactProperties get_ItemById([In] int lId);
        /// <summary>
        /// Passes the interface pointer of a caller-supplied contact to the set. Count and the item
        /// accessors reflect the addition only through the COM object's own state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] FEControllerObjects.IFEContactProperties pIFEContactProperties);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void Clear();
        /// <summary>
        /// Retrieves a contact by id, with the result returned directly. The constraints collection
        /// instead offers GetConstraintObj, which returns its result through an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern FEControllerObjects.IFEContactProperties GetContactPropertiesObj([In] int lId);
    }

    /// <summary>
    /// Collection coclass of constraints, with the same positional and by-id access pattern as the
    /// contact set, plus set grouping and removal.
    /// </summary>
    [ClassInterface((short) 0), ComImport, Guid("3f99ad59-37f2-4964-9547-242f6771e5d0"), TypeLibType((short) 2)]
    public class _FEConstraintsClass : FEControllerObjects.IFEConstraints
    {
        /// <summary>
        /// A writable int named Set. Its link to get_ConstraintsInSet comes only from the COM
        /// implementation and is not enforced here.
        /// </summary>
        [DispId(5)]
        public virtual extern int Set { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }

        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern FEControllerObjects.IFEConstraint get_Item([In] int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern FEControllerObjects.IFEConstraint get_ItemById([In] int lId);

        /// <summary>
        /// Returns another IFEConstraints, so the result can be walked with the same Count and
        /// get_Item members as this collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern FEControllerObjects.IFEConstraints get_ConstraintsInSet([In] int lId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] FEControllerObjects.IFEConstraint pIFEConstraint);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void Clear();
        /// <summary>
        /// The Out attribute with an out parameter means the COM side writes the interface pointer
        /// and the caller reads it only after the call returns. Compare this with get_ItemById,
        /// which returns the result directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void GetConstraintObj([In] int lId, [Out, MarshalAs(UnmanagedType.Interface)] out FEControllerObjects.IFEConstraint ppIFEConstraint);
        /// <summary>
        /// Removes by position. RemoveById removes by constraint id, so mixing up the two removes a
        /// different constraint or none at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void Remove([In] int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void RemoveById([In] int lId);
    }
}
