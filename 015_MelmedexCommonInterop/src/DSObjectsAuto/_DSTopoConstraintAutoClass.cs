/*
 * Wraps a native COM coclass that holds the settings of one topology constraint, so that .NET code
 * can read and change them through typed members. No member has a managed body: every property
 * accessor and method is extern with InternalCall, so the runtime forwards each call to the native
 * object and no value is cached on the managed side. Each member carries a DispId, which is the
 * number late-bound IDispatch callers use to reach the same member. The marshaling attributes set
 * the wire format: strings travel as BSTR, object results as IDispatch or typed interface
 * pointers, and object-typed values as VARIANT.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The Guid is the class identifier used for COM activation. Because of ComImport, writing new
    /// _DSTopoConstraintAutoClass() asks COM to create the native object instead of allocating a
    /// managed one. ClassInterfaceType.None stops the runtime from generating a class interface, so
    /// the members are reached through IDSTopoConstraintAuto. FCanCreate marks the coclass as one
    /// that clients may instantiate.
    /// </summary>
    [Guid("096a6bb4-601a-48e8-8112-c5cc22359527")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSTopoConstraintAutoClass : IDSTopoConstraintAuto
    {
        /// <summary>
        /// The getter and setter share DispId 1 because a COM property has a single dispatch ID,
        /// with reading and writing told apart by the invoke kind. BStr marshaling turns the
        /// managed string into a length-prefixed COM string on the way in and back into a managed
        /// string on the way out.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// ID has only a getter, so code that assigns to it fails to compile. Class below is
        /// read-only in the same way.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        [DispId(3)]
        public virtual extern int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        /// <summary>
        /// The parent comes back as a bare IDispatch pointer typed as object, so callers must cast
        /// it to a known interop interface or use late binding to call into it. Children is
        /// returned the same way.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(5)]
        public virtual extern object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// The enum crosses the COM boundary as its underlying integer, so a native value that
        /// matches no declared member still arrives as a number cast to eObjectState.
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        
        /// <summary>
        /// Together with set_Tag, this forms one indexed COM property under DispId 10006, exposed
        /// as two methods because C# cannot declare a named indexed property. The index is a uint,
        /// so a C# int has to be cast first: an unchecked cast of -1 becomes 4294967295, not an
        /// error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In()] uint index);
        
        /// <summary>
        /// Writes the tag at the given index. Its DispId matches get_Tag, which makes the pair the
        /// put and get halves of one property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag(
            [In()] uint index, 
            [MarshalAs(UnmanagedType.BStr)] [In()] string newVal);
        
        /// <summary>
        /// AddTag takes the tag text only, so the caller does not pick a position. TagCount can be
        /// read afterwards to see how many tags the object now reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag(
            [MarshalAs(UnmanagedType.BStr)] [In()] string newVal);
        
        /// <summary>
        /// The tag to remove is chosen by its text, not by the index that get_Tag and set_Tag use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag(
            [MarshalAs(UnmanagedType.BStr)] [In()] string tagToRemove);
        
        /// <summary>
        /// A getter that takes a parameter, so it is declared as a method. In COM interop a bool
        /// return is marshaled as VARIANT_BOOL by default, which the marshaler converts to a
        /// managed true or false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse(
            [MarshalAs(UnmanagedType.BStr)] [In()] string tagToCheck);
        
        /// <summary>
        /// A uint count with only a getter. It is the value to compare against when choosing an
        /// index for get_Tag or set_Tag.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
        
        /// <summary>
        /// The type selector and the properties after it are read-write enums that travel as
        /// integers. The In attribute on each setter marks the value as flowing only into the
        /// native object.
        /// </summary>
        [DispId(11)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSTopoConstraintType TopoConstraintType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In()]
            set;
        }
        
        [DispId(13)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSResponseConstraintType ResponseConstraintType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A plain int percentage. ResponseConstraintPercentageMinimum and
        /// ResponseConstraintPercentageMaximum further down are separate properties with their own
        /// DispIds 49 and 50, so setting one does nothing on the managed side to the others.
        /// </summary>
        [DispId(14)]
        public virtual extern int ResponseConstraintPercentage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In()]
            set;
        }
        
        [DispId(12)]
        public virtual extern bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// These three getters each take an int named dispid and are declared as methods because
        /// they are parameterized. This one returns an int, while the next two return BSTR strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern int get_UnitTypeByDispid([In()] int dispid);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In()] int dispid);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In()] int dispid);
        
        /// <summary>
        /// The manufacturing subtype and the two member-size controlled types that follow are
        /// separate enum properties. The minimum and maximum controlled types share one enum type,
        /// DSManuMemberSizeControlledType, but have different DispIds, 19 and 20.
        /// </summary>
        [DispId(18)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSManufacturingConstraintSubtype ManuConstraintSubtype
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: In()]
            set;
        }
        
        [DispId(19)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSManuMemberSizeControlledType MemberSizeMinimumControlledType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param: In()]
            set;
        }
        
        [DispId(20)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSManuMemberSizeControlledType MemberSizeMaximumControlledType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The minimum and maximum member sizes are independent double properties. Nothing in the
        /// managed code compares the two values.
        /// </summary>
        [DispId(21)]
        public virtual extern double MemberMinSizeConstraint
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: In()]
            set;
        }
        
        [DispId(22)]
        public virtual extern double MemberMaxSizeConstraint
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// UnmanagedType.Struct on an object means VARIANT, so the setter accepts any value the
        /// marshaler can turn into a VARIANT, such as a double, a string or a COM object. The
        /// getter returns whatever managed type matches the VARIANT the native side fills in, so
        /// callers should test the type before they cast it.
        /// </summary>
        [DispId(23)]
        public virtual extern object VonMisesMaximumStress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The maximum and minimum frequency bounds are plain doubles. NumberFrequency below is a
        /// uint, so it cannot hold a negative count.
        /// </summary>
        [DispId(24)]
        public virtual extern double MaximumFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [param: In()]
            set;
        }
        
        [DispId(25)]
        public virtual extern double MinimumFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [param: In()]
            set;
        }
        
        [DispId(26)]
        public virtual extern uint NumberFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing, so any change it makes can only be seen by
        /// reading properties afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern void RenameTopoConstraintBasedOnType();
        
        /// <summary>
        /// AddComment, AddFigure and AddImage each return the new object as an IDispatch pointer
        /// typed as object. The caller receives a COM wrapper that it must cast or call late-bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// A parameterized getter. The int argument is passed by value, and the result comes back
        /// as an IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_LoadVariation([In()] int iAnsBCLVType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_DataViewType([In()] int iAnsBCLVType);
        
        /// <summary>
        /// CoordinateSystem and LocalDisplacementCoordinateSystem below are both plain ints rather
        /// than enums, so the compiler does not restrict the values a caller can assign.
        /// </summary>
        [DispId(32)]
        public virtual extern int CoordinateSystem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The enum comes from the AnsCoreObjects interop namespace, not DSObjectTypes.
        /// HangAngleAxisSelection further down uses the same type.
        /// </summary>
        [DispId(33)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.eAnsCSysData AxisSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            [param: In()]
            set;
        }
        
        [DispId(34)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSPullOutDirectionType PullOutDircType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern double GetPullOutDircVector();
        
        /// <summary>
        /// Each out parameter is a single double that the marshaler copies back after the native
        /// call returns. The caller passes three variables and reads them once the call is done.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        public virtual extern void GetMomentOfInertiaInfo(
            out double pOrigin, 
            out double p_axis_1, 
            out double p_axis_2);
        
        [DispId(36)]
        public virtual extern int LocalDisplacementCoordinateSystem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The maximum X, Y and Z displacements are VARIANT-valued like VonMisesMaximumStress, so
        /// each may hold a number or another kind of value. Callers should inspect the returned
        /// type.
        /// </summary>
        [DispId(37)]
        public virtual extern object MaximumXDisplacement
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [param: In()]
            set;
        }
        
        [DispId(38)]
        public virtual extern object MaximumYDisplacement
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [param: In()]
            set;
        }
        
        [DispId(39)]
        public virtual extern object MaximumZDisplacement
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// GeometryDefineBy is an enum selector, and GeometrySelection below is where the geometry
        /// object itself is supplied.
        /// </summary>
        [DispId(40)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Set-only: the property declares no getter, so C# code cannot read it back. The assigned
        /// value is marshaled as an IDispatch pointer, so it must be an object that can be exposed
        /// through IDispatch. HasValidGeoSelection is the read-only flag the object reports about
        /// its selection.
        /// </summary>
        [DispId(41)]
        public virtual extern object GeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Returns a single int. GetSelectedElementId further down has the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern int GetDisplacementNodeId();
        
        /// <summary>
        /// A uint, so assigning a negative value needs an explicit cast, which wraps around, for
        /// example -1 becomes 4294967295.
        /// </summary>
        [DispId(43)]
        public virtual extern uint CyclicNumOfSectors
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// EnvironmentSelection, ComponentSelection and CriterionSelection are plain ints.
        /// ReactionForceAxisSelection uses the DSAxisSelectionType enum instead.
        /// </summary>
        [DispId(44)]
        public virtual extern int EnvironmentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            [param: In()]
            set;
        }
        
        [DispId(45)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSAxisSelectionType ReactionForceAxisSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern int GetSelectedElementId();
        
        /// <summary>
        /// A read-only bool. As with get_IsTagInUse, it crosses the boundary as VARIANT_BOOL.
        /// </summary>
        [DispId(47)]
        public virtual extern bool HasValidGeoSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
            get;
        }
        
        [DispId(48)]
        public virtual extern int ComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            [param: In()]
            set;
        }
        
        [DispId(49)]
        public virtual extern int ResponseConstraintPercentageMinimum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            [param: In()]
            set;
        }
        
        [DispId(50)]
        public virtual extern int ResponseConstraintPercentageMaximum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            [param: In()]
            set;
        }
        
        [DispId(51)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSResponseConstraintDefineBy DefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Unlike the other int selection properties, this one is a uint.
        /// </summary>
        [DispId(52)]
        public virtual extern uint OptimizationRegionSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// OverhangAngle is a double. The axis it is measured against is the separate
        /// HangAngleAxisSelection property.
        /// </summary>
        [DispId(53)]
        public virtual extern double OverhangAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [param: In()]
            set;
        }
        
        [DispId(54)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.eAnsCSysData HangAngleAxisSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// AbsMaxTemperature and ComplianceLimit are VARIANT-valued, so the runtime type of what
        /// comes back is decided by the native object.
        /// </summary>
        [DispId(55)]
        public virtual extern object AbsMaxTemperature
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [param: In()]
            set;
        }
        
        [DispId(56)]
        public virtual extern object ComplianceLimit
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// UnmanagedType.Interface returns a typed IAnsIntColl pointer instead of IDispatch, so
        /// callers get early-bound calls on the collection without casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl GetConstraintNodeIds();
        
        /// <summary>
        /// ReactionForceCriteria is an enum. The maximum and minimum absolute values below are
        /// separate doubles with DispIds 59 and 60.
        /// </summary>
        [DispId(58)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSTopoOptReactionForceCriteria ReactionForceCriteria
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [param: In()]
            set;
        }
        
        [DispId(59)]
        public virtual extern double ResponseConstraintMaximumAbsoluteValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [param: In()]
            set;
        }
        
        [DispId(60)]
        public virtual extern double ResponseConstraintMinimumAbsoluteValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            [param: In()]
            set;
        }
        
        [DispId(61)]
        public virtual extern int CriterionSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// CriterionLowerBound and CriterionUpperBound are independent read-write doubles, while
        /// CriterionInitialValue below has only a getter.
        /// </summary>
        [DispId(62)]
        public virtual extern double CriterionLowerBound
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            [param: In()]
            set;
        }
        
        [DispId(63)]
        public virtual extern double CriterionUpperBound
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            [param: In()]
            set;
        }
        
        [DispId(64)]
        public virtual extern double CriterionInitialValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            get;
        }
        
        /// <summary>
        /// BoundType, ModeTrackingMethod and ConstraintStressType are enum selectors, and Offset is
        /// a plain double. Each is read and written through its own DispId.
        /// </summary>
        [DispId(66)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSTopoBoundType BoundType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(66)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(66)]
            [param: In()]
            set;
        }
        
        [DispId(67)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSTopoModeTrackingOption ModeTrackingMethod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(67)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(67)]
            [param: In()]
            set;
        }
        
        [DispId(68)]
        public virtual extern double Offset
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            [param: In()]
            set;
        }
        
        [DispId(69)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSTopoConstraintStressType ConstraintStressType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            [param: In()]
            set;
        }
    }
}
