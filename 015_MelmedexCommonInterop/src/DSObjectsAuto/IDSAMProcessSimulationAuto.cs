/*
 * Declares the managed view of a native COM dual interface, so that .NET code can read and write
 * properties and call operations on a native object without any managed implementation. The
 * runtime finds the interface on an object by its GUID, and from then on each early-bound call
 * goes through a fixed vtable slot, while late-bound callers such as dynamic go through IDispatch
 * using the DispIds. Strings cross the boundary as BSTRs, object-typed members as IDispatch
 * pointers wrapped in runtime callable wrappers, and enums as integers. A failing HRESULT from any
 * member comes back as an exception, so there are no error codes to check.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The GUID is the interface ID the runtime asks for when a COM object is cast to this
    /// interface, so changing it makes that cast throw InvalidCastException. Because the interface
    /// is dual, the vtable slots after the IUnknown and IDispatch slots follow the declaration
    /// order below, and each accessor takes its own slot. Reordering, inserting or deleting a
    /// member or accessor therefore shifts every later slot and sends calls to the wrong native
    /// function without any compile-time error.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("31436c79-1be0-413c-96c8-6e22205ba210")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSAMProcessSimulationAuto
    {
        /// <summary>
        /// The getter and setter share DispId 1. Late binding tells them apart only by the
        /// property-get or property-put flag, so both accessors must keep the same DispId.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name
        {
            // The runtime copies the returned BSTR into a managed string and then frees the BSTR,
            // so callers never handle native string memory.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The runtime builds a temporary BSTR from the managed string for the call and frees
            // it afterwards; the In attribute means nothing is copied back.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This property has only a getter, so assigning it from C# does not compile. Adding a
        /// setter would also add a vtable slot and shift every member after it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class
        {
            // InternalCall marks the body as supplied by the runtime's COM call stub. Every
            // accessor and method here carries it, and none has managed code to step into.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }

        /// <summary>
        /// The IDispatch pointer arrives as a runtime callable wrapper typed as object. Callers
        /// must cast it to a concrete interface or use dynamic for late-bound access, and a null
        /// interface pointer arrives as null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children
        {
            // The result has the same untyped wrapper shape as Parent and needs the same cast or
            // late binding before its members can be used.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The enum crosses as its underlying integer value. C# does not check enum conversions, so
        /// a number with no named member is still accepted and reaches callers unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }

        /// <summary>
        /// This property uses the same enum type as BasePlateDefineBy under DispId 23. The two are
        /// separate native properties that happen to share a value type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        global::Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The property is write-only: it has no getter, so the value cannot be read back through
        /// this interface. The argument is passed as an IDispatch pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        object GeometrySelection
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// The three In arguments go to the native call in the declared order, with the enum passed
        /// as an integer and selMgr as an IDispatch pointer. Because the signature does not use
        /// PreserveSig, a failing HRESULT throws instead of returning, so code after a successful
        /// call only ever sees an object produced on success.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddAMSupport(
            [global::System.Runtime.InteropServices.InAttribute()] int activeObjectId,
            [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object selMgr,
            [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.DSObjectTypes.DSAMSupportType typeVal);

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because together they are one indexed COM
        /// property. C# cannot declare named indexed properties, so the pair appears as explicit
        /// accessor methods, while late binding still treats them as a single property with an
        /// index argument. The index is unsigned, so negative values cannot be passed. An index the
        /// native object rejects comes back as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([global::System.Runtime.InteropServices.InAttribute()] uint index);

        /// <summary>
        /// The index comes first and the new value last, which follows the COM property-put rule
        /// that the assigned value is always the final parameter. Swapping the parameters would
        /// break both the vtable call and late-bound invocation.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        void set_Tag(
            [global::System.Runtime.InteropServices.InAttribute()] uint index,
            [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// The tag is passed as a BSTR built from the managed string. The native object decides
        /// what happens with a duplicate value, and any failure it reports through an HRESULT
        /// surfaces as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10003)]
        void AddTag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// RemoveTag takes the tag text rather than an index, unlike get_Tag and set_Tag.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10004)]
        void RemoveTag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// The result is declared as a method here, not as a property. Its bool return uses the
        /// default COM-signature marshaling as VARIANT_BOOL, and the runtime converts it to a
        /// managed bool.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10005)]
        bool get_IsTagInUse([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Every read of this property is a separate cross-boundary COM call, because nothing here
        /// caches it. A loop such as for (uint i = 0; i &lt; TagCount; i++) re-queries it on each
        /// pass, so reading it once into a local avoids repeated calls. Its unsigned type also
        /// means comparisons with int counters need a cast.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        object BasePlateSelection
        {
            // This setter is write-only, like GeometrySelection, and passes its argument as an
            // IDispatch pointer under DispId 22.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(22)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        global::Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType BasePlateDefineBy
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(23)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(23)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The double crosses as an 8-byte IEEE value unchanged. There is only a getter, so it
        /// cannot be assigned through this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        double BaseTopZLocation
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(25)]
            get;
        }

        /// <summary>
        /// AddComment, AddFigure and AddImage take no arguments and each return a runtime callable
        /// wrapper. That wrapper keeps a COM reference on the native object until it is released
        /// with Marshal.ReleaseComObject or collected by the garbage collector.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddFigure();

        /// <summary>
        /// Comments, Figures and Images are read-only and untyped, so each must be cast or used
        /// through dynamic before its contents can be reached, and each read is a fresh COM call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        object Comments
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(28)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        object Figures
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(29)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        object Images
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(30)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// Unlike the IDispatch-typed selection setters, BuildComponentSelection and
        /// BaseComponentSelection carry plain 32-bit integers in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        int BuildComponentSelection
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(32)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(32)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(33)]
        int BaseComponentSelection
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(33)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(33)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// This method takes a single IDispatch argument, in contrast to AddAMSupport, which passes
        /// an ID and an enum along with its selMgr.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(34)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddCartesianMesh([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object selMgr);

        /// <summary>
        /// This method is distinct from ConfigureDownstreamAnalysis under DispId 43, which takes an
        /// environment ID. The names differ by one letter, so a late-bound call by name reaches a
        /// different member if the spelling is off.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(35)]
        void ConfigureDownstreamAnalyses();

        /// <summary>
        /// The Interface marshaling gives a typed IDSAMProcessSequence wrapper, so calls on the
        /// result bind early through that interface with no cast needed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(36)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Melmedex.Common.Interop.DSObjectsAuto.IDSAMProcessSequence GetSequence([global::System.Runtime.InteropServices.InAttribute()] uint idEnvironment);

        /// <summary>
        /// ResetSequence and UpdateFEBodyNodeTopology return nothing. Their effects are visible
        /// only through other members, or as an exception when the native call fails.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(37)]
        void ResetSequence();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(38)]
        void UpdateFEBodyNodeTopology();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(39)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddProcessSettings();

        /// <summary>
        /// The selection argument is marshaled as an IDispatch pointer, just as selMgr is for
        /// AddAMSupport and AddCartesianMesh.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(40)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddAMSupportGroup([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSelMgr);

        /// <summary>
        /// MigrateAMSupportsToGroups and MigrateAMSequenceDataToAnalysisSettings take no arguments
        /// and return nothing, so a failure shows up only as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(41)]
        void MigrateAMSupportsToGroups();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(42)]
        void MigrateAMSequenceDataToAnalysisSettings();

        /// <summary>
        /// The environment ID uses the same unsigned 32-bit type as GetSequence and
        /// RemoveImportedBodyTemperatures.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(43)]
        void ConfigureDownstreamAnalysis([global::System.Runtime.InteropServices.InAttribute()] uint envId);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(44)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddContactRegion();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(45)]
        void RemoveImportedBodyTemperatures([global::System.Runtime.InteropServices.InAttribute()] uint envId);

        /// <summary>
        /// The bool uses VARIANT_BOOL marshaling in both directions, as NonLinearMaterialEffects
        /// does.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(46)]
        bool UseVoxelization
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(46)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(46)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// No managed-side range check exists, so any double, including zero, a negative value or
        /// NaN, is passed to the native setter unchanged and only a failing HRESULT stops it.
        /// StlWallThickness behaves the same way.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(47)]
        double StlVoxelSize
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(47)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(47)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(48)]
        double StlWallThickness
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(48)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(48)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The int is passed as is, so zero or negative values reach the native object unchecked.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(49)]
        int StlSubsampleRate
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(49)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(49)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The property is typed as a raw int rather than an enum, so the compiler does not limit
        /// which numbers can be assigned.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(50)]
        int LengthUnitSystem
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(50)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(50)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        bool NonLinearMaterialEffects
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(51)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(51)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// This method takes no arguments and reports failure only by throwing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        void MigrateToNewVoxelizationWorkflow();

        /// <summary>
        /// This is the last declared member and so holds the last vtable slot. Appending new
        /// members after it is the only change that leaves every existing slot where it was.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        double LayerHeight
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(53)]
            get;
        }
    }
}
