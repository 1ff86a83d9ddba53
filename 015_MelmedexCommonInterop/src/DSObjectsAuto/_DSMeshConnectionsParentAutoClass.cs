/*
 * Binds a managed class to a COM class identified by the Guid attribute, so constructing it with
 * new activates that COM class and each member call is forwarded to the resulting COM object
 * through the implemented interface. No member has a managed body: each is extern with
 * InternalCall, so the runtime marshals the arguments, makes the COM call and turns a failing
 * HRESULT into a .NET exception. All state, including tags, child collections and flags, lives in
 * the COM object, and this class enforces no call order. Strings cross as BSTRs, bools default to
 * VARIANT_BOOL, and object results arrive as IDispatch references that the caller must cast before
 * use.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport makes the runtime activate the COM class whose CLSID is the Guid below when this
    /// type is instantiated, so changing the Guid binds to a different COM class, and activation
    /// throws if nothing is registered under it.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.TypeLibType(((short)(2)))]
    [global::System.Runtime.InteropServices.Guid("fdfe7a29-2f1f-4021-bd0e-37a8f9a3d2da")]
    [global::System.Runtime.InteropServices.ClassInterface(((short)(0)))]
    public class _DSMeshConnectionsParentAutoClass : global::Melmedex.Common.Interop.DSObjectsAuto.IDSMeshConnectionsParentAuto
    {
        #region IDSMeshConnectionsParentAuto Members

        /// <summary>
        /// Name is a read-write COM property whose getter and setter share DispId 1, because
        /// IDispatch tells them apart by invoke kind rather than by id; late-bound callers reach
        /// members by these DispId values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            // The returned BSTR is converted to a managed string and freed by the marshaller, so
            // callers get an ordinary string, and a null BSTR arrives as null.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The value is copied into a BSTR just for the call, and In() restricts marshalling to
            // the inbound direction, so nothing the COM side writes into the buffer is copied
            // back.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ID has only a getter, so managed code cannot assign it, and the int comes back by value
        /// with no conversion.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern int ID
        {
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Class is get-only and returns a raw int; the meaning of its values is set by the COM
        /// side, not by anything in this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern int Class
        {
            [global::System.Runtime.InteropServices.DispId(3)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Parent comes back as an IDispatch reference typed as object, so callers must cast it to
        /// a known interface or use late binding, and a null pointer arrives as null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern object Parent
        {
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Children returns an IDispatch-backed object whose concrete interface is not named here;
        /// each read wraps whatever reference the COM object hands out at that moment.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern object Children
        {
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// State crosses as the underlying integer of eObjectState, so a value outside the enum's
        /// named members still arrives, just as an unnamed enum value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The selection object must be marshallable as IDispatch and goes in with the int group
        /// type, whose valid values are not checked here; the new object returns as IDispatch, held
        /// by a runtime callable wrapper until collected or released.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddMeshConnectionGroup(
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSelectionMgr,
            [global::System.Runtime.InteropServices.In()] int iGroupType);

        /// <summary>
        /// DetectionMode carries a DSAutoOrMan value as its underlying integer in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(11)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSAutoOrMan DetectionMode
        {
            [global::System.Runtime.InteropServices.DispId(11)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter runs no managed validation, so any integer cast to DSAutoOrMan is sent to
            // the COM object as is.
            [global::System.Runtime.InteropServices.DispId(11)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// With no MarshalAs, this bool crosses as VARIANT_BOOL, where true is -1 and false is 0,
        /// and the marshaller converts it both ways.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(12)]
        public virtual extern bool TransparencyEnabled
        {
            [global::System.Runtime.InteropServices.DispId(12)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(12)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Both bools go across as VARIANT_BOOL, while the progress argument is passed as a raw
        /// interface pointer rather than IDispatch, so the object supplied must expose IAnsProgress
        /// as a COM interface; the void result means failure shows up only as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(13)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AutoConnectionsDetection(
            [global::System.Runtime.InteropServices.In()] bool vbExcludeIntraAssembly,
            [global::System.Runtime.InteropServices.In()] bool vbExcludeImported,
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);

        /// <summary>
        /// Images returns an IDispatch-backed object that callers must cast before using typed
        /// members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(16)]
        public virtual extern object Images
        {
            [global::System.Runtime.InteropServices.DispId(16)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// AddImage takes no arguments and returns the object the COM side creates, as an IDispatch
        /// reference.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(17)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// Comments, like Images and Figures, returns an untyped IDispatch object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(18)]
        public virtual extern object Comments
        {
            [global::System.Runtime.InteropServices.DispId(18)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// AddComment returns the new object as IDispatch and takes no input, so any setup happens
        /// through members of the returned object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(19)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        /// <summary>
        /// Figures returns an IDispatch-backed object typed as object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(20)]
        public virtual extern object Figures
        {
            [global::System.Runtime.InteropServices.DispId(20)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// AddFigure follows the same no-argument, IDispatch-returning form as AddImage and
        /// AddComment.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(21)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 and together form one indexed property, which a
        /// C# class cannot declare by name, so it appears as two methods; the index is uint, so
        /// negative values cannot be passed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10006)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Tag([global::System.Runtime.InteropServices.In()] uint index);

        /// <summary>
        /// The index goes first and the new value second, as a BSTR; what happens for an index at
        /// or beyond TagCount is decided by the COM object and reaches the caller, if at all, as an
        /// exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10006)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag(
            [global::System.Runtime.InteropServices.In()] uint index,
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag sends one BSTR; whether a duplicate or null value is accepted is decided on the
        /// COM side, not here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10003)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag(
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// RemoveTag identifies the tag by its string value, unlike get_Tag and set_Tag, which use
        /// a position.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10004)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag(
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// get_IsTagInUse looks a tag up by its string and returns the COM VARIANT_BOOL converted
        /// to a managed bool.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10005)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse(
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is unsigned, like the get_Tag index, so a loop bound written as TagCount - 1
        /// wraps when TagCount is 0: in unchecked code 0u - 1 gives uint.MaxValue, about 4.29
        /// billion calls to get_Tag, instead of none.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10002)]
        public virtual extern uint TagCount
        {
            [global::System.Runtime.InteropServices.DispId(10002)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The progress parameter has no In(), but a by-value interface parameter is marshalled
        /// in-only by default, so it behaves the same as the explicitly marked ones elsewhere.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(22)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GenerateAllMeshConnections(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);

        /// <summary>
        /// ClearMeshConnections takes and returns nothing, so any effect is seen only through later
        /// reads of other members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(23)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearMeshConnections();

        /// <summary>
        /// RevertLastMeshConnection is parameterless and void, so there is no managed record of
        /// which connection it affects.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(24)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RevertLastMeshConnection();

        /// <summary>
        /// AddNodeMove carries DispId 15 although it is declared among members numbered in the
        /// twenties, so late-bound callers reach it by that id regardless of where it sits in the
        /// class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(15)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddNodeMove();

        /// <summary>
        /// The attribute type is a plain int whose accepted values are not constrained here, and
        /// the answer comes back as a VARIANT_BOOL converted to bool.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(25)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsBaseMeshAvailable([global::System.Runtime.InteropServices.In()] int baseMeshAttributeType);

        /// <summary>
        /// HasValidConnectionChild returns a VARIANT_BOOL converted to a managed bool, with no
        /// arguments.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(26)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool HasValidConnectionChild();

        /// <summary>
        /// CanDelete only reports a bool and deletes nothing itself.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(27)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CanDelete();

        /// <summary>
        /// IgnoreMeshgroupState is a read-write VARIANT_BOOL property under DispId 28.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(28)]
        public virtual extern bool IgnoreMeshgroupState
        {
            [global::System.Runtime.InteropServices.DispId(28)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes go straight to the COM object with no managed check.
            [global::System.Runtime.InteropServices.DispId(28)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The contact ids are passed as an IDispatch object whose expected shape is not declared
        /// here; null goes across as a null pointer, and the result is another IDispatch reference.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(29)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object CreateMeshConnectionsFromContactRegions(
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pContactIds);

        /// <summary>
        /// The progress interface comes first and the id object second, so callers must keep that
        /// argument order when invoking it by position.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(30)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GenerateSelectedMeshConnections(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress,
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pConnectionIds);

        /// <summary>
        /// The extrude method enum crosses as its underlying integer alongside the IDispatch
        /// selection object, and the created object returns as IDispatch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(31)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddMeshExtrude(
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr,
            [global::System.Runtime.InteropServices.In()] global::Melmedex.Common.Interop.DSObjectTypes.DSMeshExtrudeMethod eMethod);

        /// <summary>
        /// HasValidMeshExtrude uses DispId 33, while 32 belongs to GenerateSelectedMeshPulls
        /// declared further down, so declaration order does not follow the ids.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(33)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool HasValidMeshExtrude();

        /// <summary>
        /// ClearSelectedMeshPulls takes the pull ids as an IDispatch object and reports nothing
        /// back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(34)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearSelectedMeshPulls(
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pPullIds);

        /// <summary>
        /// This progress parameter carries In() explicitly, unlike the one on
        /// GenerateAllMeshConnections, and both marshal the same way.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(35)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GenerateAllMeshEdits(
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);

        /// <summary>
        /// ClearMeshEdits takes no arguments and returns nothing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(36)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearMeshEdits();

        /// <summary>
        /// GenerateSelectedMeshPulls takes the progress interface and then the pull ids, matching
        /// the argument order of GenerateSelectedMeshConnections.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(32)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GenerateSelectedMeshPulls(
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress,
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pPullIds);

        /// <summary>
        /// IgnoreMeshGroupStateOnPull uses DispId 37, separate from IgnoreMeshgroupState at 28, so
        /// the two flags are set independently.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(37)]
        public virtual extern bool IgnoreMeshGroupStateOnPull
        {
            [global::System.Runtime.InteropServices.DispId(37)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(37)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// AddDirectMorph takes only the selection object, with no method enum, and returns the
        /// created object as IDispatch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(38)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddDirectMorph(
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr);

        /// <summary>
        /// The progress interface goes first and the id object second, each marked In().
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(39)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GenerateSelectedDirectMorphs(
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress,
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pPullIds);

        /// <summary>
        /// HasValidDirectMorph returns a VARIANT_BOOL converted to bool and takes no arguments.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(40)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool HasValidDirectMorph();

        /// <summary>
        /// ClearSelectedDirectMorphs passes its ids as an IDispatch object and returns nothing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(41)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearSelectedDirectMorphs(
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pPullIds);

        /// <summary>
        /// HasActiveChild takes no arguments; its answer comes entirely from the COM object's
        /// current state.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(42)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool HasActiveChild();

        /// <summary>
        /// RemoveSelectedMeshPulls has its own DispId 43, distinct from ClearSelectedMeshPulls at
        /// 34, though both take the same IDispatch id argument.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(43)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveSelectedMeshPulls(
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pPullIds);

        /// <summary>
        /// HasActivePullChild, under DispId 44, is the last member declared and returns a
        /// VARIANT_BOOL converted to bool.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(44)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool HasActivePullChild();

        #endregion
    }
}
