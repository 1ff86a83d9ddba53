/*
 * Declares the managed view of a native fatigue tool object, so .NET code can read and set its
 * settings, reach its related objects and manage its tags, frequency points and dependent values.
 * Every member is a call into the native object through a COM wrapper. The order of the
 * declarations fixes the vtable slot of each call, and each DispId fixes the number used for
 * late-bound calls through IDispatch. Methods have no PreserveSig, so a failing HRESULT from the
 * native side is raised as a .NET exception instead of being returned. Strings travel as BSTRs,
 * object-typed members as IDispatch pointers, and enums as their underlying integer values.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Casting a COM object to this interface asks it for this IID through QueryInterface. If the
    /// GUID differs from the one the native object answers to, the cast throws
    /// InvalidCastException, so the value must not be edited by hand.
    /// </summary>
    [Guid("f68156dc-de3c-42d7-8ba3-a3df05d48129")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSFatigueToolAuto
    {
        /// <summary>
        /// The getter and the setter share DispId 1, as a propget and propput pair do. A managed
        /// string crosses as a BSTR in both directions.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The ID and Class properties below have only a getter, so assigning them from C# does not
        /// compile. Their values come straight from the native object on every read.
        /// </summary>
        [DispId(2)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Parent, Children and the other object-typed members hand back an IDispatch pointer
        /// wrapped as a plain object. Callers must cast it to a matching interface or use late
        /// binding. Each read may return a new wrapper that holds a reference to the native object.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The read and write double properties from here on follow one pattern: both accessors
        /// carry the same DispId, and the setter's value is marshaled in only.
        /// </summary>
        [DispId(10)]
        double EnduranceFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }

        [DispId(11)]
        int LoadingType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            set;
        }

        /// <summary>
        /// DispId 46 sits between 11 and 12 in the source. The vtable slot comes from the position
        /// of the declaration, not from the DispId. Moving this block, even to sort the ids, shifts
        /// every later slot and makes early-bound calls reach the wrong native method.
        /// </summary>
        [DispId(46)]
        double TransientDisplayTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            [param: In]
            set;
        }

        [DispId(12)]
        double LoadingRatio
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            set;
        }

        /// <summary>
        /// An enum property crosses the boundary as its underlying integer. A value that has no
        /// named member in the enum still arrives and can be read back, with no check on either
        /// side of the wrapper.
        /// </summary>
        [DispId(37)]
        Melmedex.Common.Interop.DSObjectTypes.DSFatigueToolAnalysisType StressOrStrainInput
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [param: In]
            set;
        }

        [DispId(13)]
        int AnalysisType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            set;
        }

        [DispId(14)]
        int TemperatureEffects
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            set;
        }

        [DispId(15)]
        int StressComponent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In]
            set;
        }

        /// <summary>
        /// The getter and setter of an indexed native property are written as two plain methods
        /// sharing DispId 16, because C# cannot declare a named property with a parameter. When the
        /// index is left out, C# callers pass 0.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_LoadingHistoryItem(
                        [In]
                        int index = 0);

        /// <summary>
        /// Optional and DefaultParameterValue are used here in place of "= 0" because C# does not
        /// allow an optional parameter in front of the required newVal. The index must stay first
        /// to match the native argument order. C# still requires callers to pass it, since a later
        /// parameter has no default.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_LoadingHistoryItem(
                        [In]
                        [Optional]
                        [DefaultParameterValue(0)]
                        int index,
                        [In]
                        double newVal);

        /// <summary>
        /// This count-like value is read only and typed double. Code that uses it as a bound for
        /// get_LoadingHistoryItem has to convert it to int itself.
        /// </summary>
        [DispId(24)]
        double LoadingHistorySize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
        }

        [DispId(17)]
        string HistoryFileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(18)]
        int NumBins
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: In]
            set;
        }

        /// <summary>
        /// By default, a bool in a COM interface crosses as a VARIANT_BOOL, where true is -1 and
        /// false is 0. The wrapper converts it, so C# code only sees true or false.
        /// </summary>
        [DispId(19)]
        bool UseQuickCounting
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param: In]
            set;
        }

        /// <summary>
        /// The piSelectMgr argument is passed to the native side as an IDispatch pointer, so the
        /// object handed in must be one that exposes IDispatch. resType is a raw unsigned number,
        /// and no enum here limits its values. The object that is returned comes back as IDispatch.
        /// </summary>
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object AddResult(
                        [In]
                        [MarshalAs(UnmanagedType.IDispatch)]
                        object piSelectMgr,
                        [In]
                        uint resType);

        /// <summary>
        /// AddComment and AddImage take no arguments and return the created object as IDispatch.
        /// Its type has to be cast or bound late before use.
        /// </summary>
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object AddComment();

        [DispId(20)]
        double InfiniteLife
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: In]
            set;
        }

        [DispId(21)]
        double ScaleFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: In]
            set;
        }

        /// <summary>
        /// Comments, Results, ResultCharts, Parameters and Images are read-only links to other
        /// native objects. Each one is returned as IDispatch, with no typed interface named here.
        /// </summary>
        [DispId(22)]
        object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(23)]
        object Results
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(35)]
        object ResultCharts
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(6)]
        object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// State is read only, so code outside the native object can observe it but cannot drive it
        /// through this interface.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(36)]
        int InputType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            [param: In]
            set;
        }

        [DispId(8)]
        object ParameterSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The four UserDefinedLifeUnits properties, DispIds 38 to 41, are separate read and write
        /// members. Two carry text as BSTR, one an int and one a double, and setting one of them
        /// does not pass through the others here.
        /// </summary>
        [DispId(39)]
        string UserDefinedLifeUnitsText
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(40)]
        int UserDefinedLifeUnitsSelected
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            [param: In]
            set;
        }

        [DispId(41)]
        string UserDefinedLifeUnitsUserStringText
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(38)]
        double UserDefinedLifeUnitsValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            [param: In]
            set;
        }

        [DispId(42)]
        object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(27)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object AddImage();

        [DispId(43)]
        double MaximumDataPoints
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            [param: In]
            set;
        }

        /// <summary>
        /// This method, and the two after it, take a plain int named dispid and return information
        /// for it as an int or as a BSTR. Nothing in the signature limits the argument to the
        /// DispIds declared on this interface.
        /// </summary>
        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_UnitTypeByDispid(
                        [In]
                        int dispid);

        [DispId(45)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string get_UnitStringByDispid(
                        [In]
                        int dispid);

        [DispId(47)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string get_ParamNameByDispid(
                        [In]
                        int dispid);

        [DispId(48)]
        Melmedex.Common.Interop.DSObjectTypes.DSFatigueToolResultsInputType ResultsInputType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            [param: In]
            set;
        }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 and form one indexed native property keyed by a
        /// uint. In set_Tag the index comes before the new string, the same order as
        /// set_LoadingHistoryItem.
        /// </summary>
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string get_Tag(
                        [In]
                        uint index);

        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag(
                        [In]
                        uint index,
                        [In]
                        [MarshalAs(UnmanagedType.BStr)]
                        string newVal);

        /// <summary>
        /// AddTag and RemoveTag each take the tag text as a BSTR, so they act on a tag by its value
        /// rather than by a position.
        /// </summary>
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag(
                        [In]
                        [MarshalAs(UnmanagedType.BStr)]
                        string newVal);

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag(
                        [In]
                        [MarshalAs(UnmanagedType.BStr)]
                        string tagToRemove);

        /// <summary>
        /// The result crosses as a VARIANT_BOOL and is converted to a .NET bool by the wrapper.
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse(
                        [In]
                        [MarshalAs(UnmanagedType.BStr)]
                        string tagToCheck);

        /// <summary>
        /// TagCount is unsigned, so "TagCount - 1" on an object with no tags wraps to 4294967295 in
        /// an unchecked context. A loop written as "i &lt; TagCount" avoids that case.
        /// </summary>
        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        [DispId(49)]
        Melmedex.Common.Interop.DSObjectTypes.DSFatigueToolDomainType DomainType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            [param: In]
            set;
        }

        [DispId(50)]
        Melmedex.Common.Interop.DSObjectTypes.DSFatigueToolMethodSelection MethodSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            [param: In]
            set;
        }

        [DispId(51)]
        double ExposureDuration
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            [param: In]
            set;
        }

        [DispId(52)]
        double HarmonicFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            [param: In]
            set;
        }

        [DispId(53)]
        double PhaseAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [param: In]
            set;
        }

        [DispId(54)]
        Melmedex.Common.Interop.DSObjectTypes.DSFatigueToolCoordinateSystem CoordinateSystem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [param: In]
            set;
        }

        [DispId(55)]
        Melmedex.Common.Interop.DSObjectTypes.DSFatigueToolFrequencySelection FrequencySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            [param: In]
            set;
        }

        /// <summary>
        /// The SysInt return crosses as a native-sized integer and is not marshaled into a managed
        /// array or object. Whatever it refers to has to be read by the caller through its own
        /// pointer handling.
        /// </summary>
        [DispId(56)]
        nint UserDefinedFrequencies
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            [return: MarshalAs(UnmanagedType.SysInt)]
            get;
        }

        /// <summary>
        /// A frequency point is named by the double value passed in, not by an index. Adding and
        /// removing points changes what the native object exposes through UserDefinedFrequencies.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddFrequencyPoint(
                        [In]
                        double dUserFrequency);

        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveFrequencyPoint(
                        [In]
                        double dUserFrequency);

        [DispId(59)]
        double SweepRate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [param: In]
            set;
        }

        /// <summary>
        /// As with UserDefinedFrequencies, the value is a raw native-sized integer, so reading it
        /// gives the caller no managed view of the data behind it.
        /// </summary>
        [DispId(62)]
        nint UserDefinedDependentVar
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            [return: MarshalAs(UnmanagedType.SysInt)]
            get;
        }

        /// <summary>
        /// The argument order is the new double value first and then the int index, which is the
        /// opposite of set_LoadingHistoryItem. Swapping the two in the declaration would still
        /// compile for some calls but would send the arguments to the native side in the wrong
        /// slots.
        /// </summary>
        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ModifyDependentVar(
                        [In]
                        double dUserDependentVar,
                        [In]
                        int index);
    }
}
