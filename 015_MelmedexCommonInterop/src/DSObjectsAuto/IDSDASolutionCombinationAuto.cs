/*
 * Declares the managed side of a dual COM interface so .NET code can call a native object's
 * members either through its vtable or late-bound by dispatch id. The runtime supplies every body.
 * Object-valued members hand back IDispatch wrappers that callers must cast or late-bind. Most
 * per-entry values are read and written through get/set method pairs taking an index. No member
 * sets PreserveSig, so any failing HRESULT from the native object, for example for an index it
 * rejects, surfaces as a managed exception instead of a return code.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes a cast of a COM object to this type run QueryInterface for
    /// this IID, and that cast throws InvalidCastException when the object lacks it. Because the
    /// interface is dual and early-bound, each accessor and method maps to a vtable slot in
    /// declaration order after the IDispatch methods. Reordering, inserting or removing members
    /// shifts every later slot and makes calls land on the wrong native function.
    /// </summary>
    [ComImport, Guid("DD8C886F-82DB-4278-BF2C-1A3C6D4B0CEB"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSDASolutionCombinationAuto
    {
        /// <summary>
        /// Get and set share dispatch id 1 as one propget/propput pair. The string crosses as a
        /// BSTR, and the runtime converts the returned one into a managed string.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; }
        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; }
        /// <summary>
        /// The result arrives as an IDispatch pointer wrapped in a runtime callable wrapper. Typed
        /// use needs a cast to an interface that the native object implements, which again queries
        /// by IID.
        /// </summary>
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(6)]
        object Parameters { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// The enum crosses as its underlying integral value, so a number the native side returns
        /// that the enum does not name still arrives, as an unnamed enum value.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] get; }
        [DispId(10)]
        object Comments { [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(11)]
        int NumLoadCases { [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// C# interfaces cannot declare indexed properties with arguments, so each one appears as a
        /// get_/set_ method pair. Both halves carry the same dispatch id, here 12, and still take
        /// two separate vtable slots in this order. The bool crosses as a COM VARIANT_BOOL by
        /// default.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_LoadCaseInUse([In] int index);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_LoadCaseInUse([In] int index, [In] bool newVal);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_EnvironmentId([In] int index);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_EnvironmentId([In] int index, [In] int newVal);
        /// <summary>
        /// Dispatch ids do not follow declaration order: 14 comes before 31, and 31 before 15. Only
        /// the declaration order fixes the vtable, and only the ids fix late binding, so neither
        /// may be renumbered to match the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        double get_Coefficient([In] int index);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Coefficient([In] int index, [In] double newVal);
        [DispId(31), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_SequenceStep([In] int index);
        [DispId(31), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_SequenceStep([In] int index, [In] int newVal);
        [DispId(15)]
        object Results { [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(16)]
        object StressSafetyTools { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(16)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(17)]
        object FatigueTools { [DispId(17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(27)]
        object ContactTools { [DispId(27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(18)]
        object BeamTools { [DispId(18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// The return value is an IDispatch wrapper; it needs a cast before typed use.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [DispId(21), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddLoadCase();
        /// <summary>
        /// piSelectMgr is marshaled as IDispatch, so the argument must be a COM object exposing
        /// IDispatch. resType crosses as an unsigned 32-bit integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(22)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddResult([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint resType);
        [DispId(23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddStressSafetyTool([In] uint toolType);
        [DispId(24), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFatigueTool();
        /// <summary>
        /// The index goes to the native object unchecked here; a rejection comes back as an
        /// exception through the failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(25)]
        void DeleteLoadCase([In] int index);
        [DispId(26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddContactTool([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(28)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddBeamTool([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [DispId(8)]
        object ParameterSet { [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(29)]
        object Images { [DispId(29), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        /// <summary>
        /// Each double-valued pair from here to set_Step shares one dispatch id between its getter
        /// and setter, and like the others it uses an int index.
        /// </summary>
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_TimeStart([In] int index);
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_TimeStart([In] int index, [In] double newVal);
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_TimeEnd([In] int index);
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_TimeEnd([In] int index, [In] double newVal);
        [DispId(42), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_MinFreq([In] int index);
        [DispId(42), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_MinFreq([In] int index, [In] double newVal);
        [DispId(51), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_MaxFreq([In] int index);
        [DispId(51), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_MaxFreq([In] int index, [In] double newVal);
        [DispId(38), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_Phase([In] int index);
        [DispId(38), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Phase([In] int index, [In] double newVal);
        [DispId(39), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_Mode([In] int index);
        [DispId(39), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Mode([In] int index, [In] int newVal);
        [DispId(41), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_EnvType([In] int index);
        [DispId(41), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_EnvType([In] int index, [In] int newVal);
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_Step([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(40)]
        void set_Step([In] int index, [In] double newVal);
        /// <summary>
        /// The progress argument is marshaled as its own interface pointer, not as IDispatch, so
        /// the object passed must implement IAnsProgress. A null argument reaches native code as a
        /// null pointer.
        /// </summary>
        [DispId(32), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CalculateSolutionCombinationResults([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        /// <summary>
        /// The three unit strings are read-only BSTR properties; a getter alone takes one vtable
        /// slot.
        /// </summary>
        [DispId(45)]
        string TimeUnitString { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(45)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(44)]
        string FreqUnitString { [DispId(44), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(43)]
        string PhaseUnitString { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(43)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(35), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResetObject();
        /// <summary>
        /// This getter indexes with a uint, unlike the int indexes elsewhere, so int callers must
        /// convert, and a negative int cannot be passed without an explicit cast. It has no setter.
        /// </summary>
        [DispId(33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_UserCombTypes([In] uint LoadcaseIndex);
        /// <summary>
        /// The string is addressed by three int arguments. The getter and setter share dispatch id
        /// 34, and the setter takes the new value as its fourth argument.
        /// </summary>
        [DispId(34), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UserDefinedLoadCaseInfo([In] int LoadcaseIndex, [In] int InfoType, [In] int index);
        [DispId(34), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_UserDefinedLoadCaseInfo([In] int LoadcaseIndex, [In] int InfoType, [In] int index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(36)]
        string ScriptLocation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(36)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(37)]
        string EvaluateLocation { [DispId(37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The bool argument crosses as a VARIANT_BOOL like the bool results. It is an input to the
        /// getter, not a stored value.
        /// </summary>
        [DispId(46), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_SolveScriptModified([In] bool SaveTimeStamp);
        [DispId(47), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_EvalScriptModified([In] bool SaveTimeStamp);
        [DispId(48)]
        string SolveScriptTimeStamp { [DispId(48), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(49)]
        string EvalScriptTimeStamp { [DispId(49), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// This member and the next declare no DispId, and they take the string by reference, which
        /// passes a pointer to a BSTR rather than the BSTR itself. Their position here still fixes
        /// their vtable slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Put_SolveScriptTimeStamp([MarshalAs(UnmanagedType.BStr), In] ref string SolveScriptTimeStamp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Put_EvalScriptTimeStamp([MarshalAs(UnmanagedType.BStr), In] ref string EvalScriptTimeStamp);
        [DispId(52)]
        bool DisplayDAData { [DispId(52), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// The getter and setter share dispatch id 53, with the bool crossing as a VARIANT_BOOL in
        /// both directions.
        /// </summary>
        [DispId(53), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_SingleSet([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(53)]
        void set_SingleSet([In] int index, [In] bool newVal);
        /// <summary>
        /// The tag members use dispatch ids in the 10002 to 10006 range. Both tag index members
        /// take a uint, so int callers must convert.
        /// </summary>
        [DispId(10006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        [DispId(10006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(10003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(10004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [DispId(10005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        /// <summary>
        /// TagCount is unsigned. With no tags it reads as 0, so a loop such as `i &lt; TagCount -
        /// 1` would wrap to a huge value.
        /// </summary>
        [DispId(10002)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(10002)] get; }
    }
}
