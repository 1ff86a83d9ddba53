/*
 * Declares the managed view of a COM object that exposes time-domain statistics results, so .NET
 * code can call the host application through a dual interface. Every member is marked
 * InternalCall, so the runtime forwards each call to the COM object instead of running managed
 * code. The members start with identity, naming, image, children and update-state members, then a
 * step range and time offsets, then five numbered groups of read-only statistics, and end with
 * accessors that take a position for plots and formatted values. Strings cross the boundary as
 * BSTR, and the child accessor returns a VARIANT.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    #pragma warning disable CS1591
    
    /// <summary>
    /// When a COM object is cast to this type, the runtime uses this GUID as the interface ID in
    /// QueryInterface, so it must match the ID the COM server registers. Because the interface is
    /// dual, each member can be reached by vtable slot, which follows declaration order here, and
    /// by IDispatch through its DispId. Inserting, removing or reordering members shifts the slots
    /// and breaks early-bound calls even when every DispId stays correct.
    /// </summary>
    [Guid("25B0C7B6-CD5B-49CC-905A-3E0A71F57F1E")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAResultsTimeDomainStatistics
    {
        
        /// <summary>
        /// The getter repeats the property's DispId so that late-bound callers reach the same
        /// accessor. ID and Class have no setter, so code that assigns them does not compile.
        /// </summary>
        [DispId(11)]
        uint ID { [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(12)]
        KAQWAClassID Class { [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// On the setter, the In and BStr attributes marshal the managed string out as a BSTR. On
        /// the getter, the return attribute turns the returned BSTR back into a managed string.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(24)]
        bool IsPropagated { [DispId(24)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(25)]
        bool IsLinked { [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(23)]
        string LinkedItemName { [DispId(23)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(5)]
        string NameSuffix { [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(6)]
        string Hash { [DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(13)]
        string Image { [DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(14)]
        string SelectedImage { [DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// Used together with get_Children, which takes an int index and returns one child per
        /// call.
        /// </summary>
        [DispId(15)]
        int ChildrenCount { [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// The second argument is marshalled as an IDispatch pointer, so the object passed must be
        /// reachable through IDispatch.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ButtonPress([In()] int @dispid, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        
        [DispId(4)]
        KAQWAUpdateType UpdateType { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(7)]
        bool ShowIfBetaOnly { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(20)]
        KAQWAIconState UptoDateState { [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(21)]
        bool IsAnalysisSpecific { [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(22)]
        bool IsHiddenFromTree { [DispId(22)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// get_ParamNameByDispid and get_UnitType are ordinary methods, not indexed properties, so
        /// C# callers call them directly with an int argument. The first returns a BSTR turned into
        /// a string, and the second returns a KAQWAType value.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In()] int @dispid);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        KAQWAType get_UnitType([In()] int @dispid);
        
        /// <summary>
        /// UnmanagedType.Struct on an object return marshals it as a VARIANT. The caller gets
        /// whatever boxed value or COM object the variant holds and must cast it.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In()] int @i);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so any effect stays inside the COM object.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearResults();
        
        /// <summary>
        /// StepRange and the two time offsets below it are read-write. The statistics that follow
        /// have getters only.
        /// </summary>
        [DispId(216)]
        KAQWATDSStepRange StepRange { [DispId(216)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(216)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(100)]
        double StartTimeOffset { [DispId(100)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(100)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(101)]
        double FinishTimeOffset { [DispId(101)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(101)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(223)]
        KAQWATDSShownAs ShownAs { [DispId(223)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(223)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Each statistic comes in five numbered copies, and within a group the DispId rises by one
        /// with the suffix. For example, NumberOfSamples1 is 182 and NumberOfSamples5 is 186.
        /// </summary>
        [DispId(182)]
        uint NumberOfSamples1 { [DispId(182)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(183)]
        uint NumberOfSamples2 { [DispId(183)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(184)]
        uint NumberOfSamples3 { [DispId(184)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(185)]
        uint NumberOfSamples4 { [DispId(185)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(186)]
        uint NumberOfSamples5 { [DispId(186)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// MeanValue1 to MeanValue5 use 147 to 151, below the NumberOfSamples IDs declared above
        /// them, so DispId order does not follow declaration order. Only declaration order fixes
        /// vtable slots.
        /// </summary>
        [DispId(147)]
        double MeanValue1 { [DispId(147)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(148)]
        double MeanValue2 { [DispId(148)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(149)]
        double MeanValue3 { [DispId(149)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(150)]
        double MeanValue4 { [DispId(150)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(151)]
        double MeanValue5 { [DispId(151)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// StdDev1 to StdDev5 continue the run at 152 to 156, straight after MeanValue5 at 151.
        /// Each later group is shifted by five.
        /// </summary>
        [DispId(152)]
        double StdDev1 { [DispId(152)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(153)]
        double StdDev2 { [DispId(153)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(154)]
        double StdDev3 { [DispId(154)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(155)]
        double StdDev4 { [DispId(155)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(156)]
        double StdDev5 { [DispId(156)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// Maximum1 to Maximum5 take 157 to 161.
        /// </summary>
        [DispId(157)]
        double Maximum1 { [DispId(157)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(158)]
        double Maximum2 { [DispId(158)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(159)]
        double Maximum3 { [DispId(159)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(160)]
        double Maximum4 { [DispId(160)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(161)]
        double Maximum5 { [DispId(161)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// Minimum1 to Minimum5 take 162 to 166.
        /// </summary>
        [DispId(162)]
        double Minimum1 { [DispId(162)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(163)]
        double Minimum2 { [DispId(163)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(164)]
        double Minimum3 { [DispId(164)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(165)]
        double Minimum4 { [DispId(165)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(166)]
        double Minimum5 { [DispId(166)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// MeanHighPos1 to MeanHighPos5 take 167 to 171.
        /// </summary>
        [DispId(167)]
        double MeanHighPos1 { [DispId(167)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(168)]
        double MeanHighPos2 { [DispId(168)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(169)]
        double MeanHighPos3 { [DispId(169)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(170)]
        double MeanHighPos4 { [DispId(170)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(171)]
        double MeanHighPos5 { [DispId(171)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// MeanHighNeg1 to MeanHighNeg5 take 172 to 176, which ends the consecutive run that began
        /// at 147.
        /// </summary>
        [DispId(172)]
        double MeanHighNeg1 { [DispId(172)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(173)]
        double MeanHighNeg2 { [DispId(173)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(174)]
        double MeanHighNeg3 { [DispId(174)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(175)]
        double MeanHighNeg4 { [DispId(175)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(176)]
        double MeanHighNeg5 { [DispId(176)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// The accessors from here on take a uint Pos, so C# cannot pass a negative position
        /// without an explicit cast. Their string results arrive as BSTR.
        /// </summary>
        [DispId(217)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDataToPlot([In()] uint Pos);
        
        [DispId(218)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGraphTitle([In()] uint Pos);
        
        [DispId(219)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetXLabel([In()] uint Pos);
        
        /// <summary>
        /// Returns a double directly rather than a string.
        /// </summary>
        [DispId(220)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetMeanValue([In()] uint Pos);
        
        [DispId(221)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetStdDevValue([In()] uint Pos);
        
        /// <summary>
        /// Takes two uint arguments, Type and then Pos. Both have the same type, so swapping them
        /// still compiles with no error.
        /// </summary>
        [DispId(222)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValueString([In()] uint Type, [In()] uint Pos);
    }
}
