/*
 * Exposes a COM coclass to managed code as a class whose every member is an extern runtime call,
 * so each property read, property write or method call is handed by the runtime to the underlying
 * COM object rather than run in managed code. Scalar properties such as Name, ID and NumLoadCases
 * sit next to indexed values that are written as get_/set_ method pairs. Those pairs include
 * per-load-case flags, environment ids, times and phase angles, per-combination names and types,
 * and a two-index coefficient. Other members return IDispatch-typed objects for related
 * collections and tools, or start calculations that report through an IAnsProgress.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the class id the runtime uses to create the COM object when this type is
    /// constructed, and FCanCreate marks it as creatable. ClassInterfaceType.None means no class
    /// interface is exposed, so callers reach the object through IDSSolutionCombinationAuto.
    /// </summary>
    [Guid("792bd55b-9734-411f-a1bc-9781ff65872b"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _DSSolutionCombinationAutoClass : IDSSolutionCombinationAuto
    {
        /// <summary>
        /// Name is the only string property here that can be both read and written; the value
        /// crosses the boundary as a BSTR in both directions.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; }

        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; }

        /// <summary>
        /// Parent and the other object-typed getters marshal their result as IDispatch, so callers
        /// get a late-bound object and must cast or use dynamic dispatch to reach its members.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(6)]
        public virtual extern object Parameters { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// State is typed with the eObjectState enum from DSObjectTypes, so the integer from the
        /// COM side arrives already converted to that enum.
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] get; }

        [DispId(10)]
        public virtual extern object Comments { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(11)]
        public virtual extern int NumLoadCases { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)] get; }

        /// <summary>
        /// C# cannot declare a named property that takes an index, so each indexed COM property
        /// appears as a get_ and set_ method pair that share one DispId, here 12 for LoadCaseInUse.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        public virtual extern bool get_LoadCaseInUse([In] int index);
        /// <summary>
        /// The setter takes the same index as its getter, followed by the new value, matching the
        /// argument order of a COM property put.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        public virtual extern void set_LoadCaseInUse([In] int index, [In] bool newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        public virtual extern int get_EnvironmentId([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        public virtual extern void set_EnvironmentId([In] int index, [In] int newVal);

        /// <summary>
        /// Results, StressSafetyTools, FatigueTools, ContactTools and BeamTools each return a
        /// collection object, and the Add methods further down create entries of the same kinds.
        /// </summary>
        [DispId(15)]
        public virtual extern object Results { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(16)]
        public virtual extern object StressSafetyTools { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(16)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(17)]
        public virtual extern object FatigueTools { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(17)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x1b)]
        public virtual extern object ContactTools { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x12)]
        public virtual extern object BeamTools { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// NumLoadCombos is read-only and gives the combination count, while NumLoadCases above
        /// gives the load case count; each indexed accessor below belongs to one of these two
        /// groups by its name.
        /// </summary>
        [DispId(70)]
        public virtual extern int NumLoadCombos { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(70)] get; }

        /// <summary>
        /// PhaseAngle, LoadCaseName, ComboType and ComboName use DispIds 0x48 to 0x4b, and every
        /// getter and setter of a pair must keep the same id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x48)]
        public virtual extern double get_PhaseAngle([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x48)]
        public virtual extern void set_PhaseAngle([In] int index, [In] double newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x49)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_LoadCaseName([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x49)]
        public virtual extern void set_LoadCaseName([In] int index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4a)]
        public virtual extern int get_ComboType([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4a)]
        public virtual extern void set_ComboType([In] int index, [In] int newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ComboName([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4b)]
        public virtual extern void set_ComboName([In] int index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// Coefficient is the only accessor that takes two indices, LCindex and BLCindex, which are
        /// passed to the COM object in that order, so swapping them selects a different cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        public virtual extern double get_Coefficient([In] int LCindex, [In] int BLCindex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        public virtual extern void set_Coefficient([In] int LCindex, [In] int BLCindex, [In] double newVal);
        /// <summary>
        /// AddComment returns the new item as an IDispatch object, unlike AddLoadCase below, which
        /// returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        /// <summary>
        /// AddLoadCase returns nothing, so callers that need the new entry must read NumLoadCases
        /// or the indexed accessors afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        public virtual extern void AddLoadCase();
        /// <summary>
        /// AddResult takes the selection manager as IDispatch plus a resType code passed through
        /// unchanged; AddCustomResult, AddContactTool and AddBeamTool take the same selection
        /// manager argument without a type code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddResult([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint resType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddCustomResult([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddStressSafetyTool([In] uint toolType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFatigueTool();
        /// <summary>
        /// DeleteLoadCase takes the same int index as the load-case accessors; DeleteLoadCombo
        /// below does the same for combinations.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        public virtual extern void DeleteLoadCase([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddContactTool([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddBeamTool([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        /// <summary>
        /// ParameterSet uses DispId 8, while Parameters above uses DispId 6, so the two getters are
        /// separate calls on the COM object.
        /// </summary>
        [DispId(8)]
        public virtual extern object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// AddLoadCombo, like AddLoadCase, returns nothing, so the new combination is reached
        /// through NumLoadCombos and the combo accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4d)]
        public virtual extern void AddLoadCombo();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4e)]
        public virtual extern void DeleteLoadCombo([In] int index);

        [DispId(0x1d)]
        public virtual extern object Images { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        /// <summary>
        /// Time is another indexed double pair, on DispId 0x13, with the same get_/set_ shape as
        /// PhaseAngle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)]
        public virtual extern double get_Time([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)]
        public virtual extern void set_Time([In] int index, [In] double newVal);
        /// <summary>
        /// The progress argument is marshalled as its own COM interface rather than as IDispatch,
        /// so it must be an object that implements IAnsProgress.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x20)]
        public virtual extern void CalculateSolutionCombinationResults([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        /// <summary>
        /// This calculation takes the same IAnsProgress argument as
        /// CalculateSolutionCombinationResults but is a separate call with its own DispId, 0x21.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)]
        public virtual extern void CalculateSolutionCombinationFromAnswerSet([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        /// <summary>
        /// The tag members use the high DispId range 0x271a to 0x271e, and unlike the other indexed
        /// accessors their index is a uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x271e)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x271e)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// Tags are added by value with AddTag and removed by value with RemoveTag, while get_Tag
        /// and set_Tag work by position, so a position can shift after a removal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x271b)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x271c)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// get_IsTagInUse has no matching setter; it takes a tag string and returns a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x271d)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is a uint, the same type as the get_Tag and set_Tag index.
        /// </summary>
        [DispId(0x271a)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x271a)] get; }

        /// <summary>
        /// SolutionCombinationWorksheetType can be read and written, and both accessors carry
        /// DispId 0x4f, with the value converted to the DSSolutionCombinationWorksheetType enum.
        /// </summary>
        [DispId(0x4f)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSSolutionCombinationWorksheetType SolutionCombinationWorksheetType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4f)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4f)] [param: In] set; }
    }
}
