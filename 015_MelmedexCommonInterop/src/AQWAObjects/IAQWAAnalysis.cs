/*
 * Declares the managed view of a COM dual interface for an analysis object in unmanaged code, plus
 * an enum of result kinds. Casting a COM object to IAQWAAnalysis makes the runtime query for the
 * IID in the Guid attribute, so that value must match the unmanaged interface exactly. Because the
 * interface is ComImport and dual, early-bound calls use vtable slots taken from the order in
 * which members are declared here. DispId values serve late-bound IDispatch callers and follow a
 * different order, so members must not be reordered or inserted. MarshalAs attributes map strings
 * to BSTR, booleans to VARIANT_BOOL, enums to 32-bit integers and object references to IDispatch.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// The explicit values cross the COM boundary as integers, so each number must keep matching
    /// the unmanaged definition; None is zero, which is also the default of an unset field of this
    /// type.
    /// </summary>
    public enum AQWA_FDS_ResType
    {               
	    AQWA_FDS_ResType_None = 0,
	    AQWA_FDS_ResType_Motion = 1,
	    AQWA_FDS_ResType_Reaction = 2,
	    AQWA_FDS_ResType_CableTension = 3,
	    AQWA_FDS_ResType_FenderForce = 4
    };

    // 
    //  Automation interface to the Analysis class
    // 
    [ComImport()]
    [Guid("b1b04122-8814-4d59-b2e6-a2a75b8953be")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAAnalysis
    {                       
        /// <summary>
        /// The DispId on the property and on its accessor must agree, so that late-bound and
        /// early-bound access reach the same member.
        /// </summary>
        [DispId(11)]
        uint ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.U4)]
            [DispId(11)]
            get;
        }

        /// <summary>
        /// No MarshalAs is given here, so the enum travels with the default marshalling of its
        /// underlying integer type.
        /// </summary>
        [DispId(12)]
        KAQWAClassID Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
        }

        /// <summary>
        /// The getter and setter share DispId 1 because IDispatch tells a property read from a
        /// write by its invoke flags, not by its id; the setter takes its value in only, as a BSTR
        /// built from the managed string.
        /// </summary>
        [DispId(1)]
        String Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            set;
        }

        /// <summary>
        /// VariantBool maps COM's 16-bit VARIANT_BOOL, where true is -1, to a managed Boolean;
        /// IsLinked, ShowIfBetaOnly, IsAnalysisSpecific and IsHiddenFromTree use the same mapping.
        /// </summary>
        [DispId(24)]
        Boolean IsPropagated
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(24)]
            get;
        }

        [DispId(25)]
        Boolean IsLinked
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(25)]
            get;
        }

        [DispId(23)]
        String LinkedItemName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(23)]
            get;
        }

        /// <summary>
        /// The In attribute on the setter means the string is marshalled toward the callee only,
        /// and nothing is marshalled back.
        /// </summary>
        [DispId(5)]
        String NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(5)]
            set;
        }

        [DispId(6)]
        String Hash
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(6)]
            set;
        }

        [DispId(13)]
        String Image
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(13)]
            set;
        }

        [DispId(14)]
        String SelectedImage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(14)]
            get;
        }

        /// <summary>
        /// This signed 32-bit count has the same width as the index that get_Children takes.
        /// </summary>
        [DispId(15)]
        int ChildrenCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(15)]
            get;
        }

        /// <summary>
        /// Both arguments flow in only: dispid is a plain 32-bit integer, and pDisp must be an
        /// object that can be marshalled as an IDispatch pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void ButtonPress([In()] Int32 dispid, [In(), MarshalAs(UnmanagedType.IDispatch)] Object pDisp);

        /// <summary>
        /// Enum-typed properties such as this one are marshalled explicitly as I4, so the enum's
        /// numeric values must match the unmanaged side.
        /// </summary>
        [DispId(4)]
        KAQWAUpdateType UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.I4)]
            [DispId(4)]
            set;
        }

        [DispId(7)]
        Boolean ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(7)]
            set;
        }

        /// <summary>
        /// No setter is declared, so this state can only be read through this interface.
        /// </summary>
        [DispId(20)]
        KAQWAIconState UptoDateState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(20)]
            get;
        }

        [DispId(21)]
        Boolean IsAnalysisSpecific
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(21)]
            get;
        }

        [DispId(22)]
        Boolean IsHiddenFromTree
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(22)]
            get;
        }

        /// <summary>
        /// DispId 114 comes before get_Children's 17 in declaration order, which shows that vtable
        /// position follows the listing here and not the DispId numbers.
        /// </summary>
        [DispId(114)]
        String AnalysisDir
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(114)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(114)]
            set;
        }

        /// <summary>
        /// It is declared as a method rather than an indexed property, so callers pass the index i
        /// directly. UnmanagedType.Struct on the return means a VARIANT comes back as Object, which
        /// the caller must cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Struct)]
        Object get_Children([In()] Int32 i);

        [DispId(101)]
        KAQWAProgramName ProgramName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(101)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.I4)]
            [DispId(101)]
            set;
        }

        /// <summary>
        /// Any object assigned here must be exposable to COM through IDispatch, and the getter
        /// likewise hands back a late-bindable Object.
        /// </summary>
        [DispId(102)]
        Object ResultsMgr
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(102)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(102)]
            set;
        }

        /// <summary>
        /// This unsigned 32-bit value matches the width of ID and of the value that
        /// get_ResultOfClass returns.
        /// </summary>
        [DispId(103)]
        uint ResultID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.U4)]
            [DispId(103)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.U4)]
            [DispId(103)]
            set;
        }

        [DispId(104)]
        Object Result
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(104)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        [return: MarshalAs(UnmanagedType.U4)]
        uint get_ResultOfClass([In()] KAQWAClassID Class);

        /// <summary>
        /// PreserveSig is not set, so a failing HRESULT from the unmanaged call surfaces as a
        /// managed exception instead of a return code; this holds for every member of the
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        void CreateResultsManager();

        [DispId(107)]
        Object AssociatedMesh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(107)]
            get;
        }

        [DispId(108)]
        Object AssociatedApp
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(108)]
            get;
        }

        /// <summary>
        /// forceMake is passed in as a plain Int32, and the path comes back as a BSTR converted to
        /// a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserPath([In()] Int32 forceMake);

        [DispId(109)]
        KAQWAResultsStatus ResultsStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(109)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.I4)]
            [DispId(109)]
            set;
        }

        [DispId(111)]
        uint CurrentHydroID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.U4)]
            [DispId(111)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.U4)]
            [DispId(111)]
            set;
        }

        [DispId(112)]
        KAQWAAnalysisType AnalysisType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(112)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.I4)]
            [DispId(112)]
            set;
        }

        /// <summary>
        /// This read-write BSTR property is marshalled in the same way as Hash.
        /// </summary>
        [DispId(113)]
        String UpstreamHash
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(113)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(113)]
            set;
        }

        /// <summary>
        /// The class argument uses default enum marshalling. The result arrives as an IDispatch
        /// reference typed as object, so callers must cast it or late-bind it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_CurrentHydroObject([In()] KAQWAClassID Class);
    };
}
