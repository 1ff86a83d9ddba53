/*
 * Exposes an unmanaged COM object to .NET. Creating this class with new asks COM to instantiate
 * the coclass whose CLSID is the Guid below. Every member is an extern stub that the runtime
 * forwards through the IAQWAResultsMgr interface to the native object, with no managed logic in
 * between. Objects cross the boundary as IDispatch references, strings as BSTRs converted to .NET
 * strings, and numbers by value. A failing HRESULT from any call surfaces as an exception, and the
 * class enforces no order between calls, so whatever sequence the native object needs must be kept
 * by callers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport plus Guid makes the runtime treat this class as a wrapper for that coclass, so the
    /// Guid must stay the coclass's CLSID. ClassInterfaceType.None means no extra class interface
    /// is generated, so callers reach the object only through IAQWAResultsMgr and the members
    /// below.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("d3ecb352-c557-4497-8347-f03618bd1806")]
    public class _AQWAResultsMgrClass : IAQWAResultsMgr
    {
        /// <summary>
        /// Returned as IDispatch and typed as object, so the caller must cast it to the expected
        /// interface or use late binding. The DispId on each member must match the identifier the
        /// native object uses for it.
        /// </summary>
        [DispId(100)]
        public virtual extern object Results
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Unlike Analysis, which hands back a late-bound object, this parameter is statically
        /// typed. Only an IAQWAAnalysis can be passed, and it crosses as that interface pointer
        /// rather than as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        public virtual extern void Attach([In] [MarshalAs(UnmanagedType.Interface)] IAQWAAnalysis pDispAnalysis);

        [DispId(103)]
        public virtual extern object Analysis
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only, with no setter. Assigning to this or to the three other Ini...GetResult
        /// properties does not compile.
        /// </summary>
        [DispId(106)]
        public virtual extern int IniHydrostaticGetResult
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(106)]
            get;
        }

        [DispId(159)]
        public virtual extern int IniTimeDomainStatsGetResult
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(159)]
            get;
        }

        [DispId(139)]
        public virtual extern int IniFrequencyDomainStatsGetResult
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(139)]
            get;
        }

        [DispId(142)]
        public virtual extern int IniStabilityEigenModesGetResult
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(142)]
            get;
        }

        /// <summary>
        /// Takes the same inputs as HydrostaticGetSingleResult2, but the result comes back as a
        /// BSTR converted to a .NET string. Because arrayComponent is unsigned, a negative int must
        /// be converted explicitly before it can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string HydrostaticGetSingleResult([In] KAQWAResultHydrostatics component, [In] uint arrayComponent);

        /// <summary>
        /// Readable and writable IDispatch reference, as with GraphControl and TableGraphControl
        /// below. A managed object assigned here is handed to native code through IDispatch.
        /// </summary>
        [DispId(125)]
        public virtual extern object TimeLineControl
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(125)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(125)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(108)]
        public virtual extern object GraphControl
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(108)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(108)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(140)]
        public virtual extern object TableGraphControl
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(140)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(140)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// The Update... methods take the ID as uint and return nothing. The only sign that one
        /// failed is an exception from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        public virtual extern void UpdateGraph([In] uint ID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(126)]
        public virtual extern void UpdateTimeLine([In] uint ID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(141)]
        public virtual extern void UpdateTableGraph([In] uint ID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        public virtual extern void UpdateRenderedResults([In] uint ID);

        [DispId(111)]
        public virtual extern int NoOfHullResultPoints
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            get;
        }

        /// <summary>
        /// MarkerPos is single-precision, so a double has to be narrowed by the caller before the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        public virtual extern void CallLoadDataSet([In] float MarkerPos);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        public virtual extern void CallSetFrameMarker([In] int iFrame);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        public virtual extern void ClearAllResults();

        /// <summary>
        /// Accepts any object and marshals it as IDispatch. The compiler does not check the type of
        /// pAnalysisMgr; only the native side can reject it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        public virtual extern void UpdateResults([MarshalAs(UnmanagedType.IDispatch)] object pAnalysisMgr);

        /// <summary>
        /// C# cannot declare a property with parameters other than an indexer. Parameterized COM
        /// properties therefore appear as get_ methods, such as this one, get_Subtitle,
        /// get_StructureName, get_UseLegendStyle and get_StructureHasInternalTanks.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        public virtual extern uint get_NoOfSubtitles([In] uint ID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Subtitle([In] uint ID, [In] uint Subtitle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_StructureName([In] KAQWAClassID ResultType, [In] int ID);

        /// <summary>
        /// Write-only, with no getter, so the current value cannot be read back through this
        /// wrapper.
        /// </summary>
        [DispId(121)]
        public virtual extern bool NoUpdates
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns the float directly, instead of the string form that HydrostaticGetSingleResult
        /// gives for the same component and arrayComponent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        public virtual extern float HydrostaticGetSingleResult2([In] KAQWAResultHydrostatics component, [In] uint arrayComponent);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(123)]
        public virtual extern void SetCurrentForPostData();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(124)]
        public virtual extern bool CanShowAnimationControls([In] uint ID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(127)]
        public virtual extern void UpdateUnRenderedResults([In] uint ID);

        /// <summary>
        /// Takes no arguments, so the answer reflects only the native object's current state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(128)]
        public virtual extern bool IsTimeAnimating();

        /// <summary>
        /// TimeAnimationCurrent and TimeAnimationIncrement can be set. TimeAnimationEnd and
        /// TimeAnimationStepDuration below are read-only, so the end and the step duration can only
        /// be observed here.
        /// </summary>
        [DispId(132)]
        public virtual extern int TimeAnimationCurrent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(132)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(132)]
            [param: In]
            set;
        }

        [DispId(130)]
        public virtual extern int TimeAnimationEnd
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(130)]
            get;
        }

        [DispId(143)]
        public virtual extern int TimeAnimationIncrement
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(143)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(143)]
            [param: In]
            set;
        }

        [DispId(133)]
        public virtual extern double TimeAnimationStepDuration
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(133)]
            get;
        }

        /// <summary>
        /// Write-only IDispatch reference, like TimeAnimationStaticBoxStepObject and
        /// RunningTimeStaticBoxStepObject. An object assigned here cannot be read back through this
        /// class.
        /// </summary>
        [DispId(131)]
        public virtual extern object TimeAnimationSliderObject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(131)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(135)]
        public virtual extern object TimeAnimationStaticBoxStepObject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(135)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(136)]
        public virtual extern bool get_UseLegendStyle([In] uint ID);

        /// <summary>
        /// The three arguments cross by value as double, int and uint, and the formatted text
        /// returns as a BSTR converted to a string. How they are combined is decided by the native
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(137)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTimeAsBSTR([In] double TimeQuantum, [In] int N, [In] uint prec);

        /// <summary>
        /// FinalRecordingStep and RecordLengthInSteps are both readable and writable ints. Nothing
        /// in this class checks one against the other.
        /// </summary>
        [DispId(148)]
        public virtual extern int FinalRecordingStep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(148)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(148)]
            [param: In]
            set;
        }

        [DispId(138)]
        public virtual extern int RecordLengthInSteps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(138)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(138)]
            [param: In]
            set;
        }

        /// <summary>
        /// Unlike GetTimeAsBSTR, this takes no arguments, so the returned string comes from the
        /// native object's current state alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(144)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCurrentTimeAsBSTR();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(145)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetVideoStopsAtAsBSTR();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(147)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTimeCaption();

        [DispId(160)]
        public virtual extern object RunningTimeStaticBoxStepObject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(160)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// ID is unsigned here, as in the other get_ methods, so an int ID needs an explicit
        /// conversion before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(161)]
        public virtual extern bool get_StructureHasInternalTanks([In] uint ID);
    }
}
