/*
 * Binds managed code to a COM coclass, identified by its class GUID, that implements
 * IDSDASolutionCombinationAuto. Every member is an extern stub marked InternalCall, so the runtime
 * supplies no managed body and forwards each call to the underlying COM object. The members cover
 * scalar and string properties, object-valued properties and Add methods that return
 * IDispatch-wrapped objects, accessors taking a load-case index, script locations and timestamps,
 * and a list of tags. No state is kept on the managed side; every value is read from or written to
 * the COM object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Creating an instance with new asks COM to activate the class registered under this GUID, so
    /// that class must be registered on the machine. FCanCreate marks it as creatable, and
    /// ClassInterfaceType.None means no extra class interface is generated, which leaves
    /// IDSDASolutionCombinationAuto as the interface that callers bind to.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8AD0406A-5161-49C0-8D07-8A5F8252E06E")]
    public class _DSDASolutionCombinationAutoClass : IDSDASolutionCombinationAuto
    {

        /// <summary>
        /// Read-write. Strings cross the boundary as BSTRs, and the marshaler converts them in both
        /// directions of the property, so callers work only with managed strings.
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
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only, as are Class and State: there is no setter stub, so assigning to them fails
        /// at compile time.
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
        /// Results marshaled as IDispatch arrive as runtime-callable wrappers typed as object, so
        /// callers cast them to a known interface or bind late; a null pointer from COM comes back
        /// as null.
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

        [DispId(6)]
        public virtual extern object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The enum crosses the boundary as its underlying integer, so a value that matches none of
        /// eObjectState's named members can still be returned.
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(10)]
        public virtual extern object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only count exposed as an int. The per-load-case accessors below also take an int
        /// index, except get_UserCombTypes, which takes a uint.
        /// </summary>
        [DispId(11)]
        public virtual extern int NumLoadCases
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
        }

        /// <summary>
        /// This pair, like each get_/set_ pair below that shares one DispId, exposes a single
        /// indexed COM property. C# cannot declare named indexed properties, so the getter and
        /// setter appear as two methods, with the index first and the new value last, for example
        /// set_LoadCaseInUse(2, true) followed by get_LoadCaseInUse(2).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern bool get_LoadCaseInUse([In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void set_LoadCaseInUse([In()] int index, [In()] bool newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern int get_EnvironmentId([In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void set_EnvironmentId([In()] int index, [In()] int newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern double get_Coefficient([In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void set_Coefficient([In()] int index, [In()] double newVal);

        /// <summary>
        /// DispIds are not assigned in declaration order (31 sits here among 12 to 14, and 19
        /// follows 30 further down). Late-bound callers resolve members by these numbers, so
        /// reordering the declarations changes nothing for them, but editing a DispId does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern int get_SequenceStep([In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void set_SequenceStep([In()] int index, [In()] int newVal);

        [DispId(15)]
        public virtual extern object Results
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(16)]
        public virtual extern object StressSafetyTools
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(17)]
        public virtual extern object FatigueTools
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(27)]
        public virtual extern object ContactTools
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(18)]
        public virtual extern object BeamTools
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Takes no arguments, unlike AddResult, AddContactTool and AddBeamTool, each of which
        /// requires a piSelectMgr argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern void AddLoadCase();

        /// <summary>
        /// piSelectMgr is marshaled as IDispatch, so the object passed must expose IDispatch; a
        /// managed object is wrapped in a COM-callable wrapper. resType is a uint, so a signed
        /// value needs an explicit cast, and an unchecked (uint)-1 becomes 4294967295.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddResult([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In()] uint resType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddStressSafetyTool([In()] uint toolType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFatigueTool();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern void DeleteLoadCase([In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddContactTool([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddBeamTool([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        [DispId(8)]
        public virtual extern object ParameterSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(29)]
        public virtual extern object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern double get_TimeStart([In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void set_TimeStart([In()] int index, [In()] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern double get_TimeEnd([In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern void set_TimeEnd([In()] int index, [In()] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern double get_MinFreq([In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern void set_MinFreq([In()] int index, [In()] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern double get_MaxFreq([In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern void set_MaxFreq([In()] int index, [In()] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern double get_Phase([In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern void set_Phase([In()] int index, [In()] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern int get_Mode([In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern void set_Mode([In()] int index, [In()] int newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern int get_EnvType([In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern void set_EnvType([In()] int index, [In()] int newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern double get_Step([In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern void set_Step([In()] int index, [In()] double newVal);

        /// <summary>
        /// piProgress is marshaled as UnmanagedType.Interface, which passes an IAnsProgress vtable
        /// pointer rather than IDispatch, so the argument must implement IAnsProgress.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern void CalculateSolutionCombinationResults([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);

        [DispId(45)]
        public virtual extern string TimeUnitString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(44)]
        public virtual extern string FreqUnitString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(43)]
        public virtual extern string PhaseUnitString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern void ResetObject();

        /// <summary>
        /// Read-only indexed accessor with no set_ counterpart. Its index is a uint, whereas
        /// LoadcaseIndex in get_UserDefinedLoadCaseInfo is an int, so the same int variable needs a
        /// cast here but not there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern bool get_UserCombTypes([In()] uint LoadcaseIndex);

        /// <summary>
        /// Addressed by three int indices. The set_ method below shares DispId 34 and takes the
        /// same three indices followed by the BSTR value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UserDefinedLoadCaseInfo([In()] int LoadcaseIndex, [In()] int InfoType, [In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern void set_UserDefinedLoadCaseInfo([In()] int LoadcaseIndex, [In()] int InfoType, [In()] int index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(36)]
        public virtual extern string ScriptLocation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(37)]
        public virtual extern string EvaluateLocation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// A getter that takes a bool argument and has no matching setter; get_EvalScriptModified
        /// has the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern bool get_SolveScriptModified([In()] bool SaveTimeStamp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        public virtual extern bool get_EvalScriptModified([In()] bool SaveTimeStamp);

        /// <summary>
        /// The property itself has no setter; Put_SolveScriptTimeStamp below is a separate method
        /// that takes a value of the same name.
        /// </summary>
        [DispId(48)]
        public virtual extern string SolveScriptTimeStamp
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(49)]
        public virtual extern string EvalScriptTimeStamp
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Unlike the other members, this method carries no DispId. The string is passed by ref
        /// with [In], so the marshaler copies it in as a BSTR and does not copy changes back into
        /// the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Put_SolveScriptTimeStamp([In()] [MarshalAs(UnmanagedType.BStr)] ref string SolveScriptTimeStamp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Put_EvalScriptTimeStamp([In()] [MarshalAs(UnmanagedType.BStr)] ref string EvalScriptTimeStamp);

        [DispId(52)]
        public virtual extern bool DisplayDAData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern bool get_SingleSet([In()] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern void set_SingleSet([In()] int index, [In()] bool newVal);

        /// <summary>
        /// The tag members use DispIds from 10002 upward, a range separate from the other members.
        /// get_Tag and set_Tag address a tag by its uint position, while AddTag, RemoveTag and
        /// get_IsTagInUse address it by its string value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In()] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Returned as a uint, so comparing it with an int counter needs a cast. Using it directly
        /// in a loop condition calls into COM once per test, so a loop over ten tags makes eleven
        /// TagCount calls.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
    }
}
