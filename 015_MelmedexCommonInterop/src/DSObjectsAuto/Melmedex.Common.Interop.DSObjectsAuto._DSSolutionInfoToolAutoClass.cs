/*
 * Declares a managed wrapper for a COM class so .NET code can create one of its objects and read,
 * set and call its members. Every member is extern and carries InternalCall, so no managed logic
 * runs here: the runtime forwards each call through the implemented IDSSolutionInfoToolAuto
 * interface to the COM object and marshals the arguments and results. Members typed object come
 * back as IDispatch pointers, which callers must cast to a known interface or use late-bound to
 * reach further COM objects. The class declares no fields, so all state lives in the COM object,
 * and a failing HRESULT from any call surfaces as a managed exception because no member uses
 * PreserveSig.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ComImport and this Guid, `new _DSSolutionInfoToolAutoClass()` creates the COM object
    /// through its CLSID instead of building a managed instance, so the Guid must match a
    /// registered COM class or creation throws. ClassInterfaceType.None means no class interface is
    /// generated and callers reach the members through the implemented interface.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("e77e1c80-aa8f-42bf-878a-01d70ba7e670")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSSolutionInfoToolAutoClass : IDSSolutionInfoToolAuto
    {
        /// <summary>
        /// Read-write string whose getter and setter share DispId 1 as a COM property get and put
        /// pair. The BStr attributes convert between managed strings and COM BSTRs in both
        /// directions.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The In attribute marks the assigned value as input-only, so the marshaler copies
            // nothing back to the caller after the put.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
[param: In()]
    [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    set;
        }

        /// <summary>
        /// Read-only: there is no setter, so assigning ID, Class, State, Results or TagCount does
        /// not compile.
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
        /// The result is marshaled as an IDispatch pointer and typed object. Code must cast it to a
        /// known interface or use dynamic before calling anything on it, and the same applies to
        /// every other object-valued property here.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        public virtual extern object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The DispId, not the position of a member in this class, is what identifies it to
        /// IDispatch callers. State uses 7 while the next property uses 6, and changing a number
        /// would break late-bound calls to that member.
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(6)]
        public virtual extern object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [DispId(12)]
        public virtual extern object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [DispId(13)]
        public virtual extern object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [DispId(15)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSSolutionOutputType SolutionOutputType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
[param: In()]
    set;
        }

        /// <summary>
        /// Takes no arguments and returns whatever IDispatch object the COM side hands back, typed
        /// as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        /// <summary>
        /// piSelectMgr is passed as an IDispatch pointer, so the caller supplies a COM object or a
        /// managed object the runtime can expose through IDispatch. resType is an unsigned 32-bit
        /// value, so a negative C# int needs an explicit unchecked cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddResult([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr, [In()] uint resType);

        [DispId(16)]
        public virtual extern int NumNRResiduals
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
[param: In()]
    set;
        }

        [DispId(17)]
        public virtual extern object Results
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Takes nothing and returns nothing; its only visible effect from managed code is an
        /// exception if the COM call reports failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void Refresh();

        /// <summary>
        /// Double precision passes straight through with no conversion.
        /// </summary>
        [DispId(19)]
        public virtual extern double UpdateInterval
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
        public virtual extern object ResultCharts
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// A bool on a COM interface member marshals by default as VARIANT_BOOL, the same as the
        /// other bool properties here.
        /// </summary>
        [DispId(21)]
        public virtual extern bool CalculateAllContactTrackers
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
[param: In()]
    set;
        }

        [DispId(8)]
        public virtual extern object ParameterSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [DispId(22)]
        public virtual extern double DisplayPoints
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
[param: In()]
    set;
        }

        [DispId(23)]
        public virtual extern object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// Read-write bool with both accessors on DispId 25; the value goes to the COM object
        /// unchanged apart from the bool marshaling.
        /// </summary>
        [DispId(25)]
        public virtual extern bool SolutionInfoToolDisplayFilterDuringSolve
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
[param: In()]
    set;
        }

        /// <summary>
        /// The file name goes across as a BSTR with no managed-side check. A missing or unreadable
        /// file shows up only as an exception, and only if the COM object returns a failure
        /// HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern void ImportResultTrackersFromFile([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFileName);

        /// <summary>
        /// The integers in this FEConnection group cross as plain 32-bit values, and the managed
        /// side puts no limits on them.
        /// </summary>
        [DispId(27)]
        public virtual extern int FEConnectionStepSelect
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
[param: In()]
    set;
        }

        [DispId(28)]
        public virtual extern int FEConnectionStepNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
[param: In()]
    set;
        }

        /// <summary>
        /// Enum-typed setters accept any value of the underlying integer type, including ones that
        /// name no member, and pass it to the COM object as is.
        /// </summary>
        [DispId(29)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSFEConnectionDisplayOption FEConnectionDisplayOpt
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
[param: In()]
    set;
        }

        [DispId(30)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSFEConnectionColorOption FEConnectionColorOpt
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
[param: In()]
    set;
        }

        [DispId(31)]
        public virtual extern int FEConnectionLineColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
[param: In()]
    set;
        }

        [DispId(32)]
        public virtual extern bool FEConnectionResultShow
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
[param: In()]
    set;
        }

        [DispId(33)]
        public virtual extern int FEConnectionLineThick
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
[param: In()]
    set;
        }

        [DispId(35)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSFEConnectionDisplayType FEConnectionDisplayType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
[param: In()]
    set;
        }

        [DispId(36)]
        public virtual extern int FEConnectionComponentSelection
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
        /// Tag is an indexed COM property exposed as a get_ and set_ method pair because C# cannot
        /// declare a named property that takes an index. Both methods share DispId 10006 as its get
        /// and put. index is a uint, so int loop counters need a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Tag([In()] uint index);

        /// <summary>
        /// The index comes before the new value because a COM indexed put takes its value as the
        /// last parameter, and swapping the order would not match the COM signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// The tag string is passed as an input-only BSTR and nothing comes back, so a COM failure
        /// is the only outcome the caller can observe.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// The get_ prefix follows the COM form of a parameterized property read. The string
        /// argument is the key and the bool result marshals as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Unsigned count, so comparing it with a signed loop variable needs a cast.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        [DispId(37)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSPFactorResultType PFactorResultType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
[param: In()]
    set;
        }

        /// <summary>
        /// Read-write unsigned integer sharing DispId 38 for get and put; a negative int from the
        /// caller needs a cast.
        /// </summary>
        [DispId(38)]
        public virtual extern uint IdentifyElementViolations
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
[param: In()]
    set;
        }

        /// <summary>
        /// Takes the same argument pair as AddResult but has its own DispId, so both need the same
        /// marshaling care for piSelectMgr and resType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddPlotTrackerResult([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr, [In()] uint resType);

        /// <summary>
        /// The selection properties below mix signed and unsigned integers and enum types, so each
        /// must be set with a value of its own declared type.
        /// </summary>
        [DispId(46)]
        public virtual extern int EnvironmentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
[param: In()]
    set;
        }

        [DispId(44)]
        public virtual extern uint ResponseConstraintSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
[param: In()]
    set;
        }

        [DispId(43)]
        public virtual extern int TopoOptResponseModeNumber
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
        /// An enum-typed selection mode, marshaled as its underlying integer like the other enum
        /// properties.
        /// </summary>
        [DispId(41)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSSolInfoToolResponseSeqSelectionMode TopoOptResponseSequenceSelectionMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
[param: In()]
    set;
        }

        [DispId(42)]
        public virtual extern int TopoOptResponseSequenceNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
[param: In()]
    set;
        }

        [DispId(45)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSComponentSelection ConstraintComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
[param: In()]
    set;
        }

        /// <summary>
        /// Read-write bool marshaled as VARIANT_BOOL, with the getter and setter on DispId 47.
        /// </summary>
        [DispId(47)]
        public virtual extern bool ShowMomentResiduals
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
[param: In()]
    set;
        }

        /// <summary>
        /// Same shape as ShowMomentResiduals on its own DispId 48, so the two flags are read and
        /// set independently.
        /// </summary>
        [DispId(48)]
        public virtual extern bool ShowHeatResiduals
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
[param: In()]
    set;
        }
    }
}
