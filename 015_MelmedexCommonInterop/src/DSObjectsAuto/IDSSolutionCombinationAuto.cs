#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;
    
    
    /// <summary>
    /// IDSSolutionCombinationAuto Interface
    /// </summary>
    [ComImport()]
    [Guid("743b7244-8a03-448e-bad2-9e430638084e")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSSolutionCombinationAuto {
        
        /// <summary>
        /// Name Property
        /// </summary>
        [DispId(1)]
        string Name {
            // The return value is marshaled from a COM BSTR into a managed string. The accessor
            // repeats the property's dispatch id, so late-bound get and set calls both resolve to
            // id 1. Because the interface is dual and ComImport, the order of members in this
            // declaration fixes the vtable slots used by early-bound calls. Moving or inserting a
            // member, or an accessor within a property, shifts every later slot and breaks those
            // calls.
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // The value travels one way, caller to object, and is converted from a managed string
            // to a BSTR for the call. Because the setter is declared after the getter, the getter
            // occupies the earlier vtable slot.
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// ID Property
        /// </summary>
        [DispId(2)]
        int ID {
            // Read-only, so the property takes a single vtable slot. An int needs no marshaling
            // attribute because it maps directly to a COM long.
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Class Property
        /// </summary>
        [DispId(3)]
        int Class {
            // Read-only int. This declaration does not define what its values mean, so callers
            // must not infer anything from the number here.
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Parent Property
        /// </summary>
        [DispId(4)]
        object Parent {
            // The parent comes back as a plain IDispatch reference typed as object. Callers must
            // cast it to a known interface or use late binding to do anything with it.
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Children Property
        /// </summary>
        [DispId(5)]
        object Children {
            // Like Parent, the children come back as an untyped IDispatch object. The declaration
            // does not say what kind of collection it is.
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Parameters Property
        /// </summary>
        [DispId(6)]
        object Parameters {
            // Dispatch id 6 is separate from ParameterSet, which uses id 8 further down. They are
            // two distinct members, and neither can stand in for the other.
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// State Property
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            // The enum from DSObjectTypes is passed as its underlying integer. A value the enum
            // does not name can still arrive, so switch statements over it need a default branch.
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Comments Property
        /// </summary>
        [DispId(10)]
        object Comments {
            // Dispatch id 10 follows 7 with 8 declared much later and 9 unused. Dispatch ids need
            // not be contiguous or follow declaration order, so keep each number exactly as it is.
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// NumLoadCases Property
        /// </summary>
        [DispId(11)]
        int NumLoadCases {
            // This is the load-case count. get_LoadCaseInUse, get_EnvironmentId and get_Time, and
            // their setters, each take an int index, but this declaration does not fix whether it
            // starts at zero or at one. The valid range, and what an out-of-range index does, are
            // decided by the COM object and show up as COM exceptions.
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// LoadCaseInUse Property
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_LoadCaseInUse(
                    [In()] int index);
        
        /// <summary>
        /// LoadCaseInUse Property
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_LoadCaseInUse(
                    [In()] int index, 
                    [In()] bool newVal);
        
        /// <summary>
        /// EnvironmentId Property
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_EnvironmentId(
                    [In()] int index);
        
        /// <summary>
        /// EnvironmentId Property
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_EnvironmentId(
                    [In()] int index, 
                    [In()] int newVal);
        
        /// <summary>
        /// Results Property
        /// </summary>
        [DispId(15)]
        object Results {
            // Results comes back as an IDispatch object. AddResult and AddCustomResult, declared
            // below, each take a selection object passed as IDispatch and return the newly created
            // object the same way. Only AddResult also takes a uint result type.
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// StressSafetyTools Property
        /// </summary>
        [DispId(16)]
        object StressSafetyTools {
            // AddStressSafetyTool differs from the other Add methods: it takes a uint tool type
            // instead of a selection object.
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// FatigueTools Property
        /// </summary>
        [DispId(17)]
        object FatigueTools {
            // AddFatigueTool takes no arguments, unlike the contact and beam Add methods, which
            // each require a selection object.
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// ContactTools Property
        /// </summary>
        [DispId(27)]
        object ContactTools {
            // Dispatch id 27 sits between 17 and 18 here. Late-bound calls go by the number and
            // early-bound calls by position, so changing either the id or the position breaks one
            // kind of caller.
            [DispId(27)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// BeamTools Property
        /// </summary>
        [DispId(18)]
        object BeamTools {
            // AddBeamTool uses dispatch id 28, the next one after ContactTools, even though the
            // two are declared apart.
            [DispId(18)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// NumLoadCombos Property
        /// </summary>
        [DispId(70)]
        int NumLoadCombos {
            // This is the combo count, which has its own index space separate from the load cases.
            // get_PhaseAngle, get_LoadCaseName, get_ComboType and get_ComboName each take a single
            // int index. get_Coefficient and set_Coefficient take two indices, LCindex and
            // BLCindex, so the coefficients form a two-dimensional table. AddLoadCombo takes no
            // arguments, while DeleteLoadCombo takes an index.
            [DispId(70)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// PhaseAngle Property
        /// </summary>
        [DispId(72)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_PhaseAngle(
                    [In()] int index);
        
        /// <summary>
        /// PhaseAngle Property
        /// </summary>
        [DispId(72)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_PhaseAngle(
                    [In()] int index, 
                    [In()] double newVal);
        
        /// <summary>
        /// LoadCaseName Property
        /// </summary>
        [DispId(73)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_LoadCaseName(
                    [In()] int index);
        
        /// <summary>
        /// LoadCaseName Property
        /// </summary>
        [DispId(73)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_LoadCaseName(
                    [In()] int index, 
                    [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// ComboType Property
        /// </summary>
        [DispId(74)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_ComboType(
                    [In()] int index);
        
        /// <summary>
        /// ComboType Property
        /// </summary>
        [DispId(74)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ComboType(
                    [In()] int index, 
                    [In()] int newVal);
        
        /// <summary>
        /// ComboName Property
        /// </summary>
        [DispId(75)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ComboName(
                    [In()] int index);
        
        /// <summary>
        /// ComboName Property
        /// </summary>
        [DispId(75)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ComboName(
                    [In()] int index, 
                    [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Coefficient Property
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_Coefficient(
                    [In()] int LCindex, 
                    [In()] int BLCindex);
        
        /// <summary>
        /// Coefficient Property
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Coefficient(
                    [In()] int LCindex, 
                    [In()] int BLCindex, 
                    [In()] double newVal);
        
        /// <summary>
        /// AddComment Method
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        
        /// <summary>
        /// AddLoadCase Method
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddLoadCase();
        
        /// <summary>
        /// AddResult Method
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddResult(
                    [In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, 
                    [In()] uint resType);
        
        /// <summary>
        /// AddCustomResult Method
        /// </summary>
        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddCustomResult(
                    [In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        
        /// <summary>
        /// AddStressSafetyTool Method
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddStressSafetyTool(
                    [In()] uint toolType);
        
        /// <summary>
        /// AddFatigueTool Method
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFatigueTool();
        
        /// <summary>
        /// DeleteLoadCase Method
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeleteLoadCase(
                    [In()] int index);
        
        /// <summary>
        /// AddContactTool Method
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddContactTool(
                    [In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        
        /// <summary>
        /// AddBeamTool Method
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddBeamTool(
                    [In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        
        /// <summary>
        /// ParameterSet Property
        /// </summary>
        [DispId(8)]
        object ParameterSet {
            // Declared after the Add methods but given dispatch id 8, so it keeps its vtable slot
            // here while late binding finds it by that number.
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// AddLoadCombo Method
        /// </summary>
        [DispId(77)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddLoadCombo();
        
        /// <summary>
        /// DeleteLoadCombo Method
        /// </summary>
        [DispId(78)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeleteLoadCombo(
                    [In()] int index);
        
        /// <summary>
        /// Images Property
        /// </summary>
        [DispId(29)]
        object Images {
            // AddImage returns the new object as IDispatch and takes no arguments.
            [DispId(29)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// AddImage Method
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        
        /// <summary>
        /// Time Property
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_Time(
                    [In()] int index);
        
        /// <summary>
        /// Time Property
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Time(
                    [In()] int index, 
                    [In()] double newVal);
        
        /// <summary>
        /// CalculateSolutionCombinationResults Method
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CalculateSolutionCombinationResults(
                    [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// CalculateSolutionCombinationFromAnswerSet Method
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CalculateSolutionCombinationFromAnswerSet(
                    [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// Tag Property
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag(
                    [In()] uint index);
        
        /// <summary>
        /// Tag Property
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Tag(
                    [In()] uint index, 
                    [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag Method
        /// </summary>
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddTag(
                    [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// RemoveTag Method
        /// </summary>
        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveTag(
                    [In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// IsTagInUse Method
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_IsTagInUse(
                    [In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// TagCount Property
        /// </summary>
        [DispId(10002)]
        uint TagCount {
            // The count is a uint, matching the uint index taken by get_Tag and set_Tag, while
            // most other indexed members here use int. Tag members sit in the 10002–10006 dispatch
            // id range. AddTag, RemoveTag and get_IsTagInUse work on tag strings rather than
            // indices.
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// SolutionCombinationWorksheetType Property
        /// </summary>
        [DispId(79)]
        Melmedex.Common.Interop.DSObjectTypes.DSSolutionCombinationWorksheetType SolutionCombinationWorksheetType {
            // The worksheet type is read as an enum from DSObjectTypes and passed as its
            // underlying integer.
            [DispId(79)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // Unlike the read-only properties, this one also has a setter. The enum value is
            // passed in by value, so the object does not hand back any changed value.
            [DispId(79)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
    }
}
#pragma warning restore 1591
