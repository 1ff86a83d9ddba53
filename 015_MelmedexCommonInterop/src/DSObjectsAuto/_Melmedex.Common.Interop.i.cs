/*
 * Declares the managed view of a dual COM interface, identified by its IID, through which managed
 * code reads and sets values on the COM object behind it and calls that object's operations.
 * Casting a COM wrapper to IDSResultAuto makes the runtime call QueryInterface with that IID.
 * After that, each call goes through a vtable slot fixed by declaration order, while the DISPIDs
 * serve callers that bind late through IDispatch. Strings travel as BSTRs and object-typed members
 * as IDispatch pointers or VARIANTs. A failing HRESULT surfaces as a managed exception, and no
 * state is kept on the managed side.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport tells the runtime that every member body is a call into the COM object, so nothing
    /// here runs managed logic. The GUID is the IID requested when a COM object is cast to this
    /// type; if it changes, casts of existing objects fail with InvalidCastException.
    /// InterfaceIsDual lays out the seven IUnknown and IDispatch slots first, then one slot per
    /// accessor or method in the order written below, whatever their DISPIDs.
    /// </summary>
    [ComImport]
    [GuidAttribute("59636e65-7a86-45f5-a455-fc533aa6d40f")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)
     ]
    public interface IDSResultAuto
    {
        /// <summary>
        /// Both accessors repeat DISPID 1, so a late-bound get and put reach the same member, and
        /// the string crosses as a BSTR each way.
        /// </summary>
        [DispIdAttribute(1)]
        System.String Name
        {
            // The getter is written before the setter, and that order fixes two consecutive vtable
            // slots; swapping them sends each early-bound call to the other accessor.
            [
            DispIdAttribute(1)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            // InAttribute with BStr copies the assigned string one way into the callee; a null
            // string arrives as a null BSTR rather than an empty one.
            [
            DispIdAttribute(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute, MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Only a getter is declared, so assigning ID does not compile; the Int32 comes back as the
        /// retval of the COM call.
        /// </summary>
        [DispIdAttribute(2)]
        System.Int32 ID
        {
            [
            DispIdAttribute(2)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only like ID; the value is a plain 32-bit signed integer with no enum typing, so
        /// callers compare it against raw numbers.
        /// </summary>
        [DispIdAttribute(3)]
        System.Int32 Class
        {
            [
            DispIdAttribute(3)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The IDispatch return arrives as System.Object wrapping a COM reference; callers cast it
        /// to a known interface or use dynamic, and a null pointer from the callee yields null.
        /// </summary>
        [DispIdAttribute(4)]
        System.Object Parent
        {
            [
            DispIdAttribute(4)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Same shape as Parent: an IDispatch pointer returned as object, whose wrapper holds a COM
        /// reference until it is released or collected.
        /// </summary>
        [DispIdAttribute(5)]
        System.Object Children
        {
            [
            DispIdAttribute(5)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DISPID 59 sits between 5 and 104 here, which shows that slot order follows declaration,
        /// not DISPID; a Boolean on a COM interface marshals by default as a two-byte VARIANT_BOOL.
        /// </summary>
        [DispIdAttribute(59)]
        System.Boolean UseParentScoping
        {
            [
            DispIdAttribute(59)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            // The setter's InAttribute adds nothing for a by-value Boolean, which is copied in
            // only, but it matches the other setters.
            [
            DispIdAttribute(59)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Enum values cross as their underlying integer, and the marshaler does not check that an
        /// assigned value is a defined member.
        /// </summary>
        [DispIdAttribute(104)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [
            DispIdAttribute(104)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(104)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Only a setter is declared, so the selection can be written but not read back through
        /// this member; the assigned object is marshaled as an IDispatch pointer, and a managed
        /// object gets a COM-callable wrapper for that.
        /// </summary>
        [DispIdAttribute(10)]
        System.Object GeometrySelection
        {
            [
            DispIdAttribute(10)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute, MarshalAsAttribute(UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// A read-only BSTR under DISPID 68; nothing in the declaration links it to the write-only
        /// GeometrySelection beside it.
        /// </summary>
        [DispIdAttribute(68)]
        System.String GeometrySelectionString
        {
            [
            DispIdAttribute(68)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Unsigned 32-bit, so negative values cannot be assigned; values above Int32.MaxValue
        /// reach the callee unchanged.
        /// </summary>
        [DispIdAttribute(105)]
        System.UInt32 PathSelection
        {
            [
            DispIdAttribute(105)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(105)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// A signed integer with getter and setter under DISPID 13; any range check happens on the
        /// COM side, if at all.
        /// </summary>
        [DispIdAttribute(13)]
        System.Int32 TargetReduction
        {
            [
            DispIdAttribute(13)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(13)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Read-only double; the 8-byte value crosses without conversion, and each read is a
        /// separate call into the COM object.
        /// </summary>
        [DispIdAttribute(14)]
        System.Double OriginalMass
        {
            [
            DispIdAttribute(14)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only like OriginalMass; reading OriginalMass, OptimizedMass and MarginalMass
        /// together takes three separate COM calls, and the declaration does not make them one
        /// snapshot.
        /// </summary>
        [DispIdAttribute(15)]
        System.Double OptimizedMass
        {
            [
            DispIdAttribute(15)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DISPID 16 continues the 14–15 run; only a getter is declared.
        /// </summary>
        [DispIdAttribute(16)]
        System.Double MarginalMass
        {
            [
            DispIdAttribute(16)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// A read-only BSTR; the string is freed by the marshaler after it is copied into a managed
        /// string.
        /// </summary>
        [DispIdAttribute(17)]
        System.String UnitString
        {
            [
            DispIdAttribute(17)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// No InAttribute is written, but a by-value string is marshaled in only by default, so the
        /// BSTR goes one way; with no return value, success shows only as the absence of an
        /// exception.
        /// </summary>
        [DispIdAttribute(27)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GenerateVRMLFile([MarshalAsAttribute(UnmanagedType.BStr)] System.String bsFileName);
        /// <summary>
        /// The IDispatch result is the COM method's retval; each call returns whatever pointer the
        /// callee hands back, wrapped as object.
        /// </summary>
        [DispIdAttribute(28)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        System.Object AddConvergence();
        /// <summary>
        /// The DSMinMax argument crosses as its underlying integer, so an undefined value cast to
        /// the enum still reaches the callee.
        /// </summary>
        [DispIdAttribute(29)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        System.Object AddAlert([InAttribute] Melmedex.Common.Interop.DSObjectTypes.DSMinMax trackingType);
        /// <summary>
        /// No arguments; the returned IDispatch pointer arrives as object and must be cast before
        /// its own members are used.
        /// </summary>
        [DispIdAttribute(30)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        System.Object AddComment();
        /// <summary>
        /// DISPIDs 18–21 run in order here, and each getter returns an IDispatch pointer as object.
        /// </summary>
        [DispIdAttribute(18)]
        System.Object Convergences
        {
            [
            DispIdAttribute(18)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only IDispatch getter under DISPID 19; each read yields a separate managed wrapper
        /// call.
        /// </summary>
        [DispIdAttribute(19)]
        System.Object Comments
        {
            [
            DispIdAttribute(19)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Same pattern as Comments, under DISPID 20.
        /// </summary>
        [DispIdAttribute(20)]
        System.Object Alerts
        {
            [
            DispIdAttribute(20)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DISPID 21 ends the 18–21 run of read-only IDispatch getters.
        /// </summary>
        [DispIdAttribute(21)]
        System.Object Figures
        {
            [
            DispIdAttribute(21)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DISPID 6 is written after 21, so this getter's vtable slot sits after Figures regardless
        /// of its lower ID.
        /// </summary>
        [DispIdAttribute(6)]
        System.Object Parameters
        {
            [
            DispIdAttribute(6)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// A read-only enum; the integer the callee returns is cast to eObjectState even if no
        /// member has that value.
        /// </summary>
        [DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [
            DispIdAttribute(7)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only IDispatch under DISPID 8, written after State under 7.
        /// </summary>
        [DispIdAttribute(8)]
        System.Object ParameterSet
        {
            [
            DispIdAttribute(8)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DISPID 31 continues the 27–30 run of methods returning IDispatch, but it is written
        /// after ParameterSet, and that position, not the ID, fixes its slot.
        /// </summary>
        [DispIdAttribute(31)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        System.Object AddFigure();
        /// <summary>
        /// Double with getter and setter under DISPID 22.
        /// </summary>
        [DispIdAttribute(22)]
        System.Double TargetLife
        {
            [
            DispIdAttribute(22)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(22)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Read-only double under DISPID 23.
        /// </summary>
        [DispIdAttribute(23)]
        System.Double CriticalValue
        {
            [
            DispIdAttribute(23)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only VARIANT_BOOL under DISPID 26, converted to a managed Boolean.
        /// </summary>
        [DispIdAttribute(26)]
        System.Boolean IsSolved
        {
            [
            DispIdAttribute(26)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 34; values cross as integers.
        /// </summary>
        [DispIdAttribute(34)]
        Melmedex.Common.Interop.DSObjectTypes.DSDeformationHeatFluxType DeformationHeatFluxType
        {
            [
            DispIdAttribute(34)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(34)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// DISPID 36 follows 34 with 35 left for the later ResultType member, which shows again
        /// that the IDs are not a guide to slot order.
        /// </summary>
        [DispIdAttribute(36)]
        Melmedex.Common.Interop.DSObjectTypes.DSStressStrainType StressStrainType
        {
            [
            DispIdAttribute(36)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(36)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// The first of several members typed DSResultType, each with its own DISPID and slot;
        /// nothing in this declaration ties their values together.
        /// </summary>
        [DispIdAttribute(51)]
        Melmedex.Common.Interop.DSObjectTypes.DSResultType ContactResultType
        {
            [
            DispIdAttribute(51)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(51)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 90.
        /// </summary>
        [DispIdAttribute(90)]
        Melmedex.Common.Interop.DSObjectTypes.DSShellFaceEnum ShellFaceEnum
        {
            [
            DispIdAttribute(90)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(90)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Signed integer getter and setter under DISPID 91.
        /// </summary>
        [DispIdAttribute(91)]
        System.Int32 Layer
        {
            [
            DispIdAttribute(91)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(91)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Another DSResultType member, under DISPID 67, separate from ContactResultType under 51.
        /// </summary>
        [DispIdAttribute(67)]
        Melmedex.Common.Interop.DSObjectTypes.DSResultType BeamToolStressResultType
        {
            [
            DispIdAttribute(67)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(67)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 32.
        /// </summary>
        [DispIdAttribute(32)]
        Melmedex.Common.Interop.DSObjectTypes.NormalOrientationType NormalOrientation
        {
            [
            DispIdAttribute(32)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(32)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 33, next to NormalOrientation in both DISPID and
        /// slot.
        /// </summary>
        [DispIdAttribute(33)]
        Melmedex.Common.Interop.DSObjectTypes.ShearOrientationType ShearOrientation
        {
            [
            DispIdAttribute(33)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(33)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// DSResultType under DISPID 129; like the other members of that type, it is marshaled as
        /// an integer.
        /// </summary>
        [DispIdAttribute(129)]
        Melmedex.Common.Interop.DSObjectTypes.DSResultType CintResultType
        {
            [
            DispIdAttribute(129)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(129)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 83.
        /// </summary>
        [DispIdAttribute(83)]
        Melmedex.Common.Interop.DSObjectTypes.ResultRelativityType ResultRelativity
        {
            [
            DispIdAttribute(83)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(83)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 84.
        /// </summary>
        [DispIdAttribute(84)]
        Melmedex.Common.Interop.DSObjectTypes.ResultScopeByType ResultScopeBy
        {
            [
            DispIdAttribute(84)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(84)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 85.
        /// </summary>
        [DispIdAttribute(85)]
        System.Double ResultScaleFactor
        {
            [
            DispIdAttribute(85)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(85)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 86.
        /// </summary>
        [DispIdAttribute(86)]
        System.Double ResultPSDProbability
        {
            [
            DispIdAttribute(86)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(86)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Typed as UInt32 rather than as an enum, so callers pass raw unsigned values, and no
        /// DSResultType conversion applies.
        /// </summary>
        [DispIdAttribute(35)]
        System.UInt32 ResultType
        {
            [
            DispIdAttribute(35)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(35)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 99.
        /// </summary>
        [DispIdAttribute(99)]
        Melmedex.Common.Interop.DSObjectTypes.DSSetDriverStyle SetDriver
        {
            [
            DispIdAttribute(99)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(99)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Unsigned getter and setter under DISPID 100; negative values cannot be expressed.
        /// </summary>
        [DispIdAttribute(100)]
        System.UInt32 SetNumber
        {
            [
            DispIdAttribute(100)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(100)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 25; the interface does not link it to
        /// RequestedFrequency or ActualFrequency.
        /// </summary>
        [DispIdAttribute(25)]
        System.Double Frequency
        {
            [
            DispIdAttribute(25)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(25)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Only a getter is declared, so this double cannot be assigned through this interface.
        /// </summary>
        [DispIdAttribute(42)]
        System.Double LoadMultiplier
        {
            [
            DispIdAttribute(42)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 11; reading it with Maximum takes two separate COM calls.
        /// </summary>
        [DispIdAttribute(11)]
        System.Double Minimum
        {
            [
            DispIdAttribute(11)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 12.
        /// </summary>
        [DispIdAttribute(12)]
        System.Double Maximum
        {
            [
            DispIdAttribute(12)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only BSTR under DISPID 73.
        /// </summary>
        [DispIdAttribute(73)]
        System.String MinimumBodyName
        {
            [
            DispIdAttribute(73)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only BSTR under DISPID 74.
        /// </summary>
        [DispIdAttribute(74)]
        System.String MaximumBodyName
        {
            [
            DispIdAttribute(74)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// UnmanagedType.Struct marshals the return as a VARIANT, so the object may be a boxed
        /// value, a string, an array or a COM wrapper depending on the variant type the callee
        /// sets; callers inspect its runtime type before use.
        /// </summary>
        [DispIdAttribute(37)]
        System.Object Prototypes
        {
            [
            DispIdAttribute(37)]
            [return: MarshalAsAttribute(UnmanagedType.Struct)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only unsigned integer under DISPID 38.
        /// </summary>
        [DispIdAttribute(38)]
        System.UInt32 ScopedType
        {
            [
            DispIdAttribute(38)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// All four arguments go in only: two strings as BSTRs, the UInt32 unchanged and the
        /// Boolean as VARIANT_BOOL, and nothing comes back except an exception on failure.
        /// </summary>
        [DispIdAttribute(39)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void LoadFrom([InAttribute][MarshalAsAttribute(UnmanagedType.BStr)] System.String bsFileName, [InAttribute] System.UInt32 ulColumn, [InAttribute] System.Boolean bInterpolateMidSides, [InAttribute][MarshalAsAttribute(UnmanagedType.BStr)] System.String bsBotFileName);
        /// <summary>
        /// A void call with no arguments; its effect is entirely on the COM side.
        /// </summary>
        [DispIdAttribute(40)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void UpdatePlot();
        /// <summary>
        /// Signed getter and setter under DISPID 41.
        /// </summary>
        [DispIdAttribute(41)]
        System.Int32 UnitType
        {
            [
            DispIdAttribute(41)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(41)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Unsigned getter and setter under DISPID 24.
        /// </summary>
        [DispIdAttribute(24)]
        System.UInt32 Mode
        {
            [
            DispIdAttribute(24)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(24)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 101.
        /// </summary>
        [DispIdAttribute(101)]
        System.Double RequestedFrequency
        {
            [
            DispIdAttribute(101)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(101)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Typed Boolean, so it marshals as VARIANT_BOOL despite its name; only true or false can
        /// be assigned.
        /// </summary>
        [DispIdAttribute(134)]
        System.Boolean Amplitude
        {
            [
            DispIdAttribute(134)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(134)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 44.
        /// </summary>
        [DispIdAttribute(44)]
        System.Double PhaseAngle
        {
            [
            DispIdAttribute(44)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(44)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// DISPID 307 is written here, far from its numeric neighbours; its slot still comes right
        /// after PhaseAngle's two accessors.
        /// </summary>
        [DispIdAttribute(307)]
        System.Double PhaseIncrement
        {
            [
            DispIdAttribute(307)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(307)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Read-only IDispatch under DISPID 45.
        /// </summary>
        [DispIdAttribute(45)]
        System.Object Arrays
        {
            [
            DispIdAttribute(45)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// C# cannot declare a named property with parameters, so this parameterized getter appears
        /// as a method; its VARIANT result comes back as object and must be unboxed or cast.
        /// </summary>
        [DispIdAttribute(46)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        System.Object get_NodeCountForPart(System.Int32 partIndex);
        /// <summary>
        /// Two by-value Int32 arguments go in only; the VARIANT result may be any variant type, so
        /// its runtime type decides how it is read.
        /// </summary>
        [DispIdAttribute(47)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        System.Object get_NodeForPart(System.Int32 partIndex, System.Int32 index);
        /// <summary>
        /// Same pattern as get_NodeCountForPart under DISPID 48, with the part index as the only
        /// argument.
        /// </summary>
        [DispIdAttribute(48)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        System.Object get_ElementCountForPart(System.Int32 partIndex);
        /// <summary>
        /// Same two-index shape as get_NodeForPart, under DISPID 49.
        /// </summary>
        [DispIdAttribute(49)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        System.Object get_ElementForPart(System.Int32 partIndex, System.Int32 index);
        /// <summary>
        /// The path goes in as a BSTR, and a second BSTR comes back as the retval and is copied
        /// into a managed string.
        /// </summary>
        [DispIdAttribute(50)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        System.String CreateTabbedFile([InAttribute][MarshalAsAttribute(UnmanagedType.BStr)] System.String filePath);
        /// <summary>
        /// Signed getter and setter under DISPID 52; the indexed get_CoordinateSystemSelectionWS
        /// further on uses DISPID 432 and UInt32 values, so the two are separate members.
        /// </summary>
        [DispIdAttribute(52)]
        System.Int32 CoordinateSystemSelection
        {
            [
            DispIdAttribute(52)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(52)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Signed getter and setter under DISPID 53.
        /// </summary>
        [DispIdAttribute(53)]
        System.Int32 BiaxialityType
        {
            [
            DispIdAttribute(53)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(53)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Read-only double under DISPID 64.
        /// </summary>
        [DispIdAttribute(64)]
        System.Double ConvergenceCriterion
        {
            [
            DispIdAttribute(64)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 65.
        /// </summary>
        [DispIdAttribute(65)]
        System.Double ConvergenceValue
        {
            [
            DispIdAttribute(65)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 60.
        /// </summary>
        [DispIdAttribute(60)]
        System.Double Time
        {
            [
            DispIdAttribute(60)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only signed integer under DISPID 63, written before Substep under 61.
        /// </summary>
        [DispIdAttribute(63)]
        System.Int32 LoadStep
        {
            [
            DispIdAttribute(63)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only signed integer under DISPID 61.
        /// </summary>
        [DispIdAttribute(61)]
        System.Int32 Substep
        {
            [
            DispIdAttribute(61)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Typed Double, not integer, so callers receive a floating-point value.
        /// </summary>
        [DispIdAttribute(54)]
        System.Double IterationNumber
        {
            [
            DispIdAttribute(54)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The count is one call, and each X or Y value below is another; reading 100 points as X
        /// and Y pairs takes 1 + 100 × 2 = 201 COM calls.
        /// </summary>
        [DispIdAttribute(55)]
        System.Int32 EdgeNumVals
        {
            [
            DispIdAttribute(55)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// An indexed getter declared as a method; the index goes in by value and the double comes
        /// back as the retval.
        /// </summary>
        [DispIdAttribute(56)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.Double get_EdgeXVal([InAttribute] System.Int32 index);
        /// <summary>
        /// Mirrors get_EdgeXVal under DISPID 57 with the same index parameter.
        /// </summary>
        [DispIdAttribute(57)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.Double get_EdgeYVal([InAttribute] System.Int32 index);
        /// <summary>
        /// A void call with no arguments; the declaration imposes no order between it and the edge
        /// getters.
        /// </summary>
        [DispIdAttribute(58)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void EdgeCollectVals();
        /// <summary>
        /// A void call with no arguments under DISPID 62.
        /// </summary>
        [DispIdAttribute(62)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void RefreshScoping();
        /// <summary>
        /// Read-only BSTR under DISPID 80.
        /// </summary>
        [DispIdAttribute(80)]
        System.String AttatchedSourceName
        {
            [
            DispIdAttribute(80)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only BSTR under DISPID 69.
        /// </summary>
        [DispIdAttribute(69)]
        System.String ResultTypeString
        {
            [
            DispIdAttribute(69)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only BSTR under DISPID 70.
        /// </summary>
        [DispIdAttribute(70)]
        System.String OrientationString
        {
            [
            DispIdAttribute(70)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only BSTR under DISPID 72.
        /// </summary>
        [DispIdAttribute(72)]
        System.String FrequencyString
        {
            [
            DispIdAttribute(72)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Unsigned getter and setter under DISPID 75.
        /// </summary>
        [DispIdAttribute(75)]
        System.UInt32 SequenceNumber
        {
            [
            DispIdAttribute(75)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(75)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Read-only double under DISPID 76.
        /// </summary>
        [DispIdAttribute(76)]
        System.Double SummedFMAG
        {
            [
            DispIdAttribute(76)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 77.
        /// </summary>
        [DispIdAttribute(77)]
        System.Double Torque
        {
            [
            DispIdAttribute(77)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Double getter and setter under DISPID 78.
        /// </summary>
        [DispIdAttribute(78)]
        System.Double SymmetryMultiplier
        {
            [
            DispIdAttribute(78)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(78)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Read-only VARIANT_BOOL under DISPID 81.
        /// </summary>
        [DispIdAttribute(81)]
        System.Boolean IsThermalResult
        {
            [
            DispIdAttribute(81)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only VARIANT_BOOL under DISPID 82.
        /// </summary>
        [DispIdAttribute(82)]
        System.Boolean IsConvergencePresent
        {
            [
            DispIdAttribute(82)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only IDispatch under DISPID 87.
        /// </summary>
        [DispIdAttribute(87)]
        System.Object Images
        {
            [
            DispIdAttribute(87)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Returns an IDispatch pointer as object under DISPID 88, right after the Images getter.
        /// </summary>
        [DispIdAttribute(88)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        System.Object AddImage();
        /// <summary>
        /// Read-only VARIANT_BOOL under DISPID 89.
        /// </summary>
        [DispIdAttribute(89)]
        System.Boolean IsHarmonicResult
        {
            [
            DispIdAttribute(89)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only signed integer under DISPID 92.
        /// </summary>
        [DispIdAttribute(92)]
        System.Int32 MultipleResultPoints
        {
            [
            DispIdAttribute(92)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// A parameterized getter declared as a method; a signed integer goes in and another comes
        /// back.
        /// </summary>
        [DispIdAttribute(93)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.Int32 get_UnitTypeByDispid([InAttribute] System.Int32 dispid);
        /// <summary>
        /// Same argument shape as get_UnitTypeByDispid, but the result is a BSTR copied into a
        /// managed string.
        /// </summary>
        [DispIdAttribute(94)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        System.String get_UnitStringByDispid([InAttribute] System.Int32 dispid);
        /// <summary>
        /// Same shape as get_UnitStringByDispid, under DISPID 95.
        /// </summary>
        [DispIdAttribute(95)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        System.String get_ParamNameByDispid([InAttribute] System.Int32 dispid);
        /// <summary>
        /// Read-only double under DISPID 96.
        /// </summary>
        [DispIdAttribute(96)]
        System.Double ActualFrequency
        {
            [
            DispIdAttribute(96)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 125, written before 126 and 127 in one contiguous run.
        /// </summary>
        [DispIdAttribute(125)]
        System.Double ActualStability
        {
            [
            DispIdAttribute(125)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 126.
        /// </summary>
        [DispIdAttribute(126)]
        System.Double ActualModalDampingRatio
        {
            [
            DispIdAttribute(126)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 127.
        /// </summary>
        [DispIdAttribute(127)]
        System.Double ActualLogarithmicDecrement
        {
            [
            DispIdAttribute(127)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// VARIANT_BOOL getter and setter under DISPID 98.
        /// </summary>
        [DispIdAttribute(98)]
        System.Boolean CalculateTimeHistory
        {
            [
            DispIdAttribute(98)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(98)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 79.
        /// </summary>
        [DispIdAttribute(79)]
        System.Double TransientDisplayTime
        {
            [
            DispIdAttribute(79)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(79)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// BSTR getter and setter under DISPID 97; as with Name, the getter must stay before the
        /// setter to keep the slot order.
        /// </summary>
        [DispIdAttribute(97)]
        System.String Identifier
        {
            [
            DispIdAttribute(97)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(97)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute, MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Read-only VARIANT_BOOL under DISPID 102.
        /// </summary>
        [DispIdAttribute(102)]
        System.Boolean IsElectricResult
        {
            [
            DispIdAttribute(102)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// A void call with no arguments under DISPID 103.
        /// </summary>
        [DispIdAttribute(103)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void RenameBasedOnDefinition();
        /// <summary>
        /// Enum getter and setter under DISPID 106.
        /// </summary>
        [DispIdAttribute(106)]
        Melmedex.Common.Interop.DSObjectTypes.DSResultGraphType GraphControlsXAxis
        {
            [
            DispIdAttribute(106)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(106)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Same in-BSTR, out-BSTR shape as CreateTabbedFile, under its own DISPID 107.
        /// </summary>
        [DispIdAttribute(107)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        System.String CreateTabbedFileForPathSelection([InAttribute][MarshalAsAttribute(UnmanagedType.BStr)] System.String filePath);
        /// <summary>
        /// Signed getter and setter under DISPID 108; ResultAveragingAcross under 309 is a separate
        /// member.
        /// </summary>
        [DispIdAttribute(108)]
        System.Int32 ResultAveraging
        {
            [
            DispIdAttribute(108)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(108)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Read-only double under DISPID 109; its companions 111 and 112 are written much further
        /// down.
        /// </summary>
        [DispIdAttribute(109)]
        System.Double MinimumOfMinimumOverTime
        {
            [
            DispIdAttribute(109)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 110.
        /// </summary>
        [DispIdAttribute(110)]
        System.Double MaximumOfMinimumOverTime
        {
            [
            DispIdAttribute(110)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 116; DISPIDs 116–119 form one contiguous run.
        /// </summary>
        [DispIdAttribute(116)]
        System.Double CyclicMinimumOverPhase
        {
            [
            DispIdAttribute(116)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 117.
        /// </summary>
        [DispIdAttribute(117)]
        System.Double CyclicMaximumOverPhase
        {
            [
            DispIdAttribute(117)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 118.
        /// </summary>
        [DispIdAttribute(118)]
        System.Double CyclicPhaseForMinimum
        {
            [
            DispIdAttribute(118)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 119.
        /// </summary>
        [DispIdAttribute(119)]
        System.Double CyclicPhaseForMaximum
        {
            [
            DispIdAttribute(119)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Unsigned getter and setter under DISPID 120.
        /// </summary>
        [DispIdAttribute(120)]
        System.UInt32 CyclicHarmonicIndex
        {
            [
            DispIdAttribute(120)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(120)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 121.
        /// </summary>
        [DispIdAttribute(121)]
        System.Double CyclicPhaseAngle
        {
            [
            DispIdAttribute(121)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(121)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Unsigned getter and setter under DISPID 122.
        /// </summary>
        [DispIdAttribute(122)]
        System.UInt32 CyclicMode
        {
            [
            DispIdAttribute(122)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(122)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Unsigned getter and setter under DISPID 124; 123 belongs to ComponentSelection further
        /// down.
        /// </summary>
        [DispIdAttribute(124)]
        System.UInt32 CyclicPhaseHistory
        {
            [
            DispIdAttribute(124)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(124)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// DISPID 201 is written before 200, so LinearizedResultFlag's accessors take the earlier
        /// vtable slots.
        /// </summary>
        [DispIdAttribute(201)]
        System.Boolean LinearizedResultFlag
        {
            [
            DispIdAttribute(201)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(201)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 200.
        /// </summary>
        [DispIdAttribute(200)]
        Melmedex.Common.Interop.DSObjectTypes.DSLinearizedSubtype LinearizedSubtype
        {
            [
            DispIdAttribute(200)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(200)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 202.
        /// </summary>
        [DispIdAttribute(202)]
        Melmedex.Common.Interop.DSObjectTypes.DSLinearized2DBehavior Linearized2DBehavior
        {
            [
            DispIdAttribute(202)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(202)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 203.
        /// </summary>
        [DispIdAttribute(203)]
        System.Double AverageRadiusCurvature
        {
            [
            DispIdAttribute(203)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(203)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 204; ZeroThroughThicknessBendingStress near the end
        /// is a separate Int32 member.
        /// </summary>
        [DispIdAttribute(204)]
        Melmedex.Common.Interop.DSObjectTypes.DSThroughThicknessBendingStress ThroughThicknessBendingStress
        {
            [
            DispIdAttribute(204)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(204)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// The first of twelve read-only doubles under DISPIDs 210–221; reading all of them takes
        /// twelve separate COM calls, with no guarantee from the declaration that they match one
        /// state.
        /// </summary>
        [DispIdAttribute(210)]
        System.Double MembraneStress
        {
            [
            DispIdAttribute(210)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 211.
        /// </summary>
        [DispIdAttribute(211)]
        System.Double BendingStressInside
        {
            [
            DispIdAttribute(211)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 212.
        /// </summary>
        [DispIdAttribute(212)]
        System.Double BendingStressOutside
        {
            [
            DispIdAttribute(212)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 213.
        /// </summary>
        [DispIdAttribute(213)]
        System.Double MembraneBendingStressInside
        {
            [
            DispIdAttribute(213)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 214.
        /// </summary>
        [DispIdAttribute(214)]
        System.Double MembraneBendingStressCenter
        {
            [
            DispIdAttribute(214)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 215.
        /// </summary>
        [DispIdAttribute(215)]
        System.Double MembraneBendingStressOutside
        {
            [
            DispIdAttribute(215)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 216.
        /// </summary>
        [DispIdAttribute(216)]
        System.Double PeakStressInside
        {
            [
            DispIdAttribute(216)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 217.
        /// </summary>
        [DispIdAttribute(217)]
        System.Double PeakStressCenter
        {
            [
            DispIdAttribute(217)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 218.
        /// </summary>
        [DispIdAttribute(218)]
        System.Double PeakStressOutside
        {
            [
            DispIdAttribute(218)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 219.
        /// </summary>
        [DispIdAttribute(219)]
        System.Double TotalStressInside
        {
            [
            DispIdAttribute(219)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 220.
        /// </summary>
        [DispIdAttribute(220)]
        System.Double TotalStressCenter
        {
            [
            DispIdAttribute(220)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 221, the last of the run.
        /// </summary>
        [DispIdAttribute(221)]
        System.Double TotalStressOutside
        {
            [
            DispIdAttribute(221)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DISPID 111 is written after the 210–221 run rather than next to 109 and 110, and its
        /// slot follows that written position.
        /// </summary>
        [DispIdAttribute(111)]
        System.Double MinimumOfMaximumOverTime
        {
            [
            DispIdAttribute(111)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 112.
        /// </summary>
        [DispIdAttribute(112)]
        System.Double MaximumOfMaximumOverTime
        {
            [
            DispIdAttribute(112)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Two signed indices go in by value, and one double comes back per call; reading an R by C
        /// grid costs R × C calls, for example 3 × 4 = 12.
        /// </summary>
        [DispIdAttribute(113)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.Double GetLinearizedStressParameterArray([InAttribute] System.Int32 iRow, [InAttribute] System.Int32 iColumn);
        /// <summary>
        /// Read-only double under DISPID 114.
        /// </summary>
        [DispIdAttribute(114)]
        System.Double Average
        {
            [
            DispIdAttribute(114)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only double under DISPID 115.
        /// </summary>
        [DispIdAttribute(115)]
        System.Double Flow
        {
            [
            DispIdAttribute(115)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// VARIANT_BOOL getter and setter under DISPID 222.
        /// </summary>
        [DispIdAttribute(222)]
        System.Boolean AccelerationG
        {
            [
            DispIdAttribute(222)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(222)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Unsigned getter and setter under DISPID 123.
        /// </summary>
        [DispIdAttribute(123)]
        System.UInt32 ComponentSelection
        {
            [
            DispIdAttribute(123)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(123)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 225.
        /// </summary>
        [DispIdAttribute(225)]
        Melmedex.Common.Interop.DSObjectTypes.DSShearMomentType ShearMomentType
        {
            [
            DispIdAttribute(225)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(225)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// _eMomentDiagramType is named without a namespace, so it resolves from this namespace or
        /// an enclosing one; the value crosses as its underlying integer.
        /// </summary>
        [DispIdAttribute(226)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        _eMomentDiagramType get_ResultMomentDiagramComponents([InAttribute] System.Int32 indexOfType);
        /// <summary>
        /// Read-only count under DISPID 227; each diagram value read below is one more COM call.
        /// </summary>
        [DispIdAttribute(227)]
        System.Int32 ResultMomentDiagramNumVals
        {
            [
            DispIdAttribute(227)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Takes a diagram type and an index, both by value, and returns one double per call.
        /// </summary>
        [DispIdAttribute(228)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.Double get_ResultMomentDiagramXVals([InAttribute] _eMomentDiagramType dType, [InAttribute] System.Int32 indexVal);
        /// <summary>
        /// Mirrors get_ResultMomentDiagramXVals under DISPID 229 with the same two arguments.
        /// </summary>
        [DispIdAttribute(229)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.Double get_ResultMomentDiagramYVals([InAttribute] _eMomentDiagramType dType, [InAttribute] System.Int32 indexVal);
        /// <summary>
        /// Read-only signed integer under DISPID 230.
        /// </summary>
        [DispIdAttribute(230)]
        System.Int32 ResultUnitSystemFromRepository
        {
            [
            DispIdAttribute(230)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// A void call with no arguments under DISPID 231.
        /// </summary>
        [DispIdAttribute(231)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ResultClearDiagramData();
        /// <summary>
        /// Double getter and setter under DISPID 300.
        /// </summary>
        [DispIdAttribute(300)]
        System.Double ResultDisplayS
        {
            [
            DispIdAttribute(300)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(300)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 301.
        /// </summary>
        [DispIdAttribute(301)]
        Melmedex.Common.Interop.DSObjectTypes.DSGasketResultType GasketResultType
        {
            [
            DispIdAttribute(301)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(301)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 302.
        /// </summary>
        [DispIdAttribute(302)]
        Melmedex.Common.Interop.DSObjectTypes.ShearMomentDiagramOrientationType ShearMomentDiagramOrientation
        {
            [
            DispIdAttribute(302)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(302)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// VARIANT_BOOL getter and setter under DISPID 303.
        /// </summary>
        [DispIdAttribute(303)]
        System.Boolean Suppressed
        {
            [
            DispIdAttribute(303)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(303)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 232.
        /// </summary>
        [DispIdAttribute(232)]
        Melmedex.Common.Interop.DSObjectTypes.DSShellMBPType ShellMBPType
        {
            [
            DispIdAttribute(232)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(232)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// get_Tag and set_Tag share DISPID 10006 as the two halves of one indexed member; the
        /// index is unsigned, so negative values cannot be passed.
        /// </summary>
        [DispIdAttribute(10006)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        System.String get_Tag([InAttribute] System.UInt32 index);
        /// <summary>
        /// Listing the attributes in a different order changes nothing; the position after get_Tag
        /// is what fixes this method's slot.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10006)]
        void set_Tag([InAttribute] System.UInt32 index, [InAttribute][MarshalAsAttribute(UnmanagedType.BStr)] System.String newVal);
        /// <summary>
        /// The tag string goes in only, as a BSTR, under DISPID 10003.
        /// </summary>
        [DispIdAttribute(10003)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AddTag([InAttribute][MarshalAsAttribute(UnmanagedType.BStr)] System.String newVal);
        /// <summary>
        /// Written among the tag members but under DISPID 305; all three arguments go in by value.
        /// </summary>
        [DispIdAttribute(305)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ContourResultInput([InAttribute] System.Double dPhase, [InAttribute] System.Double dFrequency, [InAttribute] System.Int32 coordSysID);
        /// <summary>
        /// The tag goes in as a BSTR under DISPID 10004.
        /// </summary>
        [DispIdAttribute(10004)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void RemoveTag([InAttribute][MarshalAsAttribute(UnmanagedType.BStr)] System.String tagToRemove);
        /// <summary>
        /// The string argument goes in, and the VARIANT_BOOL result comes back as a managed
        /// Boolean.
        /// </summary>
        [DispIdAttribute(10005)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.Boolean get_IsTagInUse([InAttribute][MarshalAsAttribute(UnmanagedType.BStr)] System.String tagToCheck);
        /// <summary>
        /// Read-only unsigned count under DISPID 10002; DISPIDs 10002 to 10006 form a block apart
        /// from the rest of the interface.
        /// </summary>
        [DispIdAttribute(10002)]
        System.UInt32 TagCount
        {
            [
            DispIdAttribute(10002)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The object argument is marshaled as an IDispatch pointer, so it must be a COM object or
        /// a managed object the runtime can expose through IDispatch; null passes a null pointer.
        /// </summary>
        [DispIdAttribute(306)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void alignCoordinateSystem([InAttribute][MarshalAsAttribute(UnmanagedType.IDispatch)] System.Object piSelectMgr, [InAttribute] System.Int32 coordSysID);
        /// <summary>
        /// Unsigned getter and setter under DISPID 130.
        /// </summary>
        [DispIdAttribute(130)]
        System.UInt32 ContourStart
        {
            [
            DispIdAttribute(130)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(130)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Unsigned getter and setter under DISPID 131.
        /// </summary>
        [DispIdAttribute(131)]
        System.UInt32 ContourEnd
        {
            [
            DispIdAttribute(131)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(131)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Unsigned getter and setter under DISPID 132.
        /// </summary>
        [DispIdAttribute(132)]
        System.UInt32 ActiveContour
        {
            [
            DispIdAttribute(132)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(132)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Unsigned getter and setter under DISPID 141.
        /// </summary>
        [DispIdAttribute(141)]
        System.UInt32 ResultCrackSelection
        {
            [
            DispIdAttribute(141)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(141)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// DSResultType getter and setter under DISPID 308.
        /// </summary>
        [DispIdAttribute(308)]
        Melmedex.Common.Interop.DSObjectTypes.DSResultType DamageResultType
        {
            [
            DispIdAttribute(308)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(308)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Signed getter and setter under DISPID 309.
        /// </summary>
        [DispIdAttribute(309)]
        System.Int32 ResultAveragingAcross
        {
            [
            DispIdAttribute(309)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(309)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Same IDispatch argument marshaling as alignCoordinateSystem; the retval comes back as a
        /// BSTR.
        /// </summary>
        [DispIdAttribute(310)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        System.String ExportNodalResults([InAttribute][MarshalAsAttribute(UnmanagedType.IDispatch)] System.Object piSelectMgr);
        /// <summary>
        /// DSResultType getter and setter under DISPID 311.
        /// </summary>
        [DispIdAttribute(311)]
        Melmedex.Common.Interop.DSObjectTypes.DSResultType BoltResultType
        {
            [
            DispIdAttribute(311)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(311)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Read-only double under DISPID 312.
        /// </summary>
        [DispIdAttribute(312)]
        System.Double ActualFrequencyDamped
        {
            [
            DispIdAttribute(312)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 314, written after DISPID 313 would suggest.
        /// </summary>
        [DispIdAttribute(314)]
        Melmedex.Common.Interop.DSObjectTypes.DSSubScopingDefineByType SubScopeDefineBy
        {
            [
            DispIdAttribute(314)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(314)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// IDispatch in both directions: the getter returns an object wrapper, and the setter
        /// marshals the assigned object as an IDispatch pointer.
        /// </summary>
        [DispIdAttribute(313)]
        System.Object PlySelection
        {
            [
            DispIdAttribute(313)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(313)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute, MarshalAsAttribute(UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// This method and the property below carry no DispIdAttribute, so late-bound callers get
        /// no fixed ID from here; early-bound calls still use the next slots in order.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.Boolean get_CanAddId([InAttribute] System.Int32 lDSId);
        /// <summary>
        /// Read-only unsigned value with no DispIdAttribute; its slot follows get_CanAddId.
        /// </summary>
        System.UInt32 StressOrStrainTypeIfStressStrainResult
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// BSTR getter and setter under DISPID 315.
        /// </summary>
        [DispIdAttribute(315)]
        System.String ResultLegendStyle
        {
            [
            DispIdAttribute(315)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(315)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute, MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// DSResultType getter and setter under DISPID 320.
        /// </summary>
        [DispIdAttribute(320)]
        Melmedex.Common.Interop.DSObjectTypes.DSResultType CompositeFailureResultType
        {
            [
            DispIdAttribute(320)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(320)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// DSResultType getter and setter under DISPID 321.
        /// </summary>
        [DispIdAttribute(321)]
        Melmedex.Common.Interop.DSObjectTypes.DSResultType TopologyOptimizationResultType
        {
            [
            DispIdAttribute(321)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(321)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Unsigned getter and setter under DISPID 322.
        /// </summary>
        [DispIdAttribute(322)]
        System.UInt32 IterationStep
        {
            [
            DispIdAttribute(322)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(322)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 323.
        /// </summary>
        [DispIdAttribute(323)]
        System.Double OriginalVolume
        {
            [
            DispIdAttribute(323)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(323)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 324.
        /// </summary>
        [DispIdAttribute(324)]
        System.Double FinalVolume
        {
            [
            DispIdAttribute(324)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(324)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Read-only, unlike the settable volume members around it, so assigning it does not
        /// compile.
        /// </summary>
        [DispIdAttribute(325)]
        System.Double PercentVolume
        {
            [
            DispIdAttribute(325)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Double getter and setter under DISPID 326; UpdateDensityIsoContour under 337 is a
        /// separate call, and this declaration does not link them.
        /// </summary>
        [DispIdAttribute(326)]
        System.Double DensityIsoContour
        {
            [
            DispIdAttribute(326)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(326)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// VARIANT_BOOL getter and setter under DISPID 327.
        /// </summary>
        [DispIdAttribute(327)]
        System.Boolean ExclusionsParticipation
        {
            [
            DispIdAttribute(327)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(327)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Unsigned getter and setter under DISPID 328.
        /// </summary>
        [DispIdAttribute(328)]
        System.UInt32 OptimizationRegion
        {
            [
            DispIdAttribute(328)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(328)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 329.
        /// </summary>
        [DispIdAttribute(329)]
        System.Double OriginalMassExtraction
        {
            [
            DispIdAttribute(329)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(329)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 330.
        /// </summary>
        [DispIdAttribute(330)]
        System.Double FinalMassExtraction
        {
            [
            DispIdAttribute(330)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(330)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Read-only, like PercentVolume, while the mass members before it are settable.
        /// </summary>
        [DispIdAttribute(331)]
        System.Double PercentMass
        {
            [
            DispIdAttribute(331)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Unsigned getter and setter under DISPID 332.
        /// </summary>
        [DispIdAttribute(332)]
        System.UInt32 ShowOptimizedRegion
        {
            [
            DispIdAttribute(332)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(332)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// A void call with no arguments under DISPID 333.
        /// </summary>
        [DispIdAttribute(333)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void UpdatePlotGraphicsTracker();
        /// <summary>
        /// BSTR getter and setter under DISPID 334.
        /// </summary>
        [DispIdAttribute(334)]
        System.String SolverComponentSelection
        {
            [
            DispIdAttribute(334)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(334)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute, MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// DISPID 338 is written before 335–337, and the slots follow that written order.
        /// </summary>
        [DispIdAttribute(338)]
        Melmedex.Common.Interop.DSObjectTypes.DSSolverComponentTypeEnum SolverComponentTypeSelectionEnum
        {
            [
            DispIdAttribute(338)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(338)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// UnmanagedType.Interface returns the pointer typed as IDSListWrapper, so callers get a
        /// typed reference without casting from object.
        /// </summary>
        [DispIdAttribute(335)]
        Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper SolverComponentSelectionList
        {
            [
            DispIdAttribute(335)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Declared as a method, not a property, so callers invoke it with parentheses; the
        /// VARIANT_BOOL result becomes a managed Boolean.
        /// </summary>
        [DispIdAttribute(336)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.Boolean IsPlotTrackerResult();
        /// <summary>
        /// The double goes in by value, and the call returns nothing.
        /// </summary>
        [DispIdAttribute(337)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void UpdateDensityIsoContour([InAttribute] System.Double newVal);
        /// <summary>
        /// DISPIDs 400–406 form one contiguous run of settable members, written in ID order.
        /// </summary>
        [DispIdAttribute(400)]
        System.Double SphericalCSStartingAnglePhi
        {
            [
            DispIdAttribute(400)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(400)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 401.
        /// </summary>
        [DispIdAttribute(401)]
        System.Double SphericalCSEndingAnglePhi
        {
            [
            DispIdAttribute(401)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(401)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Unsigned count, so zero is the smallest value that can be assigned.
        /// </summary>
        [DispIdAttribute(402)]
        System.UInt32 SphericalCSNumDivisionsPhi
        {
            [
            DispIdAttribute(402)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(402)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 403.
        /// </summary>
        [DispIdAttribute(403)]
        System.Double SphericalCSStartingAngleTheta
        {
            [
            DispIdAttribute(403)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(403)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 404.
        /// </summary>
        [DispIdAttribute(404)]
        System.Double SphericalCSEndingAngleTheta
        {
            [
            DispIdAttribute(404)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(404)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Unsigned getter and setter under DISPID 405.
        /// </summary>
        [DispIdAttribute(405)]
        System.UInt32 SphericalCSNumDivisionsTheta
        {
            [
            DispIdAttribute(405)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(405)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 406.
        /// </summary>
        [DispIdAttribute(406)]
        System.Double SphericalCSSphereRadius
        {
            [
            DispIdAttribute(406)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(406)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 407.
        /// </summary>
        [DispIdAttribute(407)]
        System.Double ReferenceRMSSoundPressure
        {
            [
            DispIdAttribute(407)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(407)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 408.
        /// </summary>
        [DispIdAttribute(408)]
        System.Double ReferenceSoundPower
        {
            [
            DispIdAttribute(408)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(408)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 409.
        /// </summary>
        [DispIdAttribute(409)]
        Melmedex.Common.Interop.DSObjectTypes.DSAcousticModelType ModelType
        {
            [
            DispIdAttribute(409)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(409)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 410.
        /// </summary>
        [DispIdAttribute(410)]
        System.Double SoundSpeed
        {
            [
            DispIdAttribute(410)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(410)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 411.
        /// </summary>
        [DispIdAttribute(411)]
        System.Double Density
        {
            [
            DispIdAttribute(411)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(411)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 412.
        /// </summary>
        [DispIdAttribute(412)]
        System.Double ModelThicknessInZDirection
        {
            [
            DispIdAttribute(412)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(412)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 413.
        /// </summary>
        [DispIdAttribute(413)]
        System.Double YAxisExtrusionAngle
        {
            [
            DispIdAttribute(413)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(413)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 414.
        /// </summary>
        [DispIdAttribute(414)]
        Melmedex.Common.Interop.DSObjectTypes.DSSpatialRadiationType SpatialRadiationType
        {
            [
            DispIdAttribute(414)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(414)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 415; DISPIDs 415–418 repeat the phi and theta
        /// pattern of the 400–404 run.
        /// </summary>
        [DispIdAttribute(415)]
        System.Double SpatialRadiationStartingAnglePhi
        {
            [
            DispIdAttribute(415)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(415)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 416.
        /// </summary>
        [DispIdAttribute(416)]
        System.Double SpatialRadiationEndingAnglePhi
        {
            [
            DispIdAttribute(416)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(416)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 417.
        /// </summary>
        [DispIdAttribute(417)]
        System.Double SpatialRadiationStartingAngleTheta
        {
            [
            DispIdAttribute(417)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(417)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 418.
        /// </summary>
        [DispIdAttribute(418)]
        System.Double SpatialRadiationEndingAngleTheta
        {
            [
            DispIdAttribute(418)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(418)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// The three collections pass by ref as interface pointers, so the callee can replace any
        /// of them, and the caller's variables then hold the references it hands back.
        /// </summary>
        [DispIdAttribute(136)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetMinMaxHistories([MarshalAsAttribute(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pTimesColl, [MarshalAsAttribute(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pMinHistColl, [MarshalAsAttribute(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pMaxHistColl);
        /// <summary>
        /// Read-only VARIANT_BOOL under DISPID 419.
        /// </summary>
        [DispIdAttribute(419)]
        System.Boolean IsAcousticResult
        {
            [
            DispIdAttribute(419)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// No arguments; the BSTR retval is copied into a managed string, and the declaration does
        /// not check its content.
        /// </summary>
        [DispIdAttribute(420)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        System.String GetJSON();
        /// <summary>
        /// Unsigned getter and setter under DISPID 421.
        /// </summary>
        [DispIdAttribute(421)]
        System.UInt32 InputPort
        {
            [
            DispIdAttribute(421)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(421)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Unsigned getter and setter under DISPID 422.
        /// </summary>
        [DispIdAttribute(422)]
        System.UInt32 OutputPort
        {
            [
            DispIdAttribute(422)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(422)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// VARIANT_BOOL getter and setter under DISPID 423.
        /// </summary>
        [DispIdAttribute(423)]
        System.Boolean UseParentRange
        {
            [
            DispIdAttribute(423)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(423)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 424.
        /// </summary>
        [DispIdAttribute(424)]
        System.Double MinFrequency
        {
            [
            DispIdAttribute(424)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(424)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 425.
        /// </summary>
        [DispIdAttribute(425)]
        System.Double MaxFrequency
        {
            [
            DispIdAttribute(425)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(425)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Returns a typed interface pointer rather than IDispatch, so the result is usable as
        /// IDSFarFieldTableData directly.
        /// </summary>
        [DispIdAttribute(233)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        IDSFarFieldTableData GetFarFieldResultTableData();
        /// <summary>
        /// Enum getter and setter under DISPID 137.
        /// </summary>
        [DispIdAttribute(137)]
        Melmedex.Common.Interop.DSObjectTypes.DSRadialAxisBoundsType RadialAxisBoundsType
        {
            [
            DispIdAttribute(137)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(137)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 138.
        /// </summary>
        [DispIdAttribute(138)]
        System.Double RadialAxisMin
        {
            [
            DispIdAttribute(138)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(138)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 139.
        /// </summary>
        [DispIdAttribute(139)]
        System.Double RadialAxisMax
        {
            [
            DispIdAttribute(139)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(139)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// A void call with no arguments under DISPID 140; its effect on the two radial members
        /// above is decided by the callee.
        /// </summary>
        [DispIdAttribute(140)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetProgControlledRadialMinMax();
        /// <summary>
        /// Enum getter and setter under DISPID 427.
        /// </summary>
        [DispIdAttribute(427)]
        Melmedex.Common.Interop.DSObjectTypes.DSMicDefinitionMethodType MicDefinitionMethodType
        {
            [
            DispIdAttribute(427)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(427)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 428; the indexed get_MicXCoordinateWS under 433 is
        /// a separate member.
        /// </summary>
        [DispIdAttribute(428)]
        System.Double MicXCoordinate
        {
            [
            DispIdAttribute(428)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(428)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 429.
        /// </summary>
        [DispIdAttribute(429)]
        System.Double MicYCoordinate
        {
            [
            DispIdAttribute(429)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(429)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Double getter and setter under DISPID 430.
        /// </summary>
        [DispIdAttribute(430)]
        System.Double MicZCoordinate
        {
            [
            DispIdAttribute(430)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(430)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 431.
        /// </summary>
        [DispIdAttribute(431)]
        Melmedex.Common.Interop.DSObjectTypes.DSOctaveBandType OctaveBandType
        {
            [
            DispIdAttribute(431)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(431)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// An indexed getter whose matching setter follows under the same DISPID 432; the index is
        /// signed, and the value is unsigned.
        /// </summary>
        [DispIdAttribute(432)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.UInt32 get_CoordinateSystemSelectionWS([InAttribute] System.Int32 index);
        /// <summary>
        /// The paired setter takes the index first and the new value second, both by value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(432)]
        void set_CoordinateSystemSelectionWS([InAttribute] System.Int32 index, [InAttribute] System.UInt32 newVal);
        /// <summary>
        /// Indexed getter under DISPID 433, paired with the setter below.
        /// </summary>
        [DispIdAttribute(433)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.Double get_MicXCoordinateWS([InAttribute] System.Int32 index);
        /// <summary>
        /// The index comes first, then the double to store.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(433)]
        void set_MicXCoordinateWS([InAttribute] System.Int32 index, [InAttribute] System.Double newVal);
        /// <summary>
        /// Indexed getter under DISPID 434.
        /// </summary>
        [DispIdAttribute(434)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.Double get_MicYCoordinateWS([InAttribute] System.Int32 index);
        /// <summary>
        /// Setter half of DISPID 434; the argument order is index then value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(434)]
        void set_MicYCoordinateWS([InAttribute] System.Int32 index, [InAttribute] System.Double newVal);
        /// <summary>
        /// Indexed getter under DISPID 435.
        /// </summary>
        [DispIdAttribute(435)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.Double get_MicZCoordinateWS([InAttribute] System.Int32 index);
        /// <summary>
        /// Setter half of DISPID 435, the last of the four indexed pairs.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(435)]
        void set_MicZCoordinateWS([InAttribute] System.Int32 index, [InAttribute] System.Double newVal);
        /// <summary>
        /// Read-only signed count under DISPID 436.
        /// </summary>
        [DispIdAttribute(436)]
        System.Int32 NumCriteriaEntries
        {
            [
            DispIdAttribute(436)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// A void call with no arguments under DISPID 437.
        /// </summary>
        [DispIdAttribute(437)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AddCriteriaData();
        /// <summary>
        /// The by-value Int32 has no InAttribute, but it is copied in only anyway.
        /// </summary>
        [DispIdAttribute(438)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void DeleteCriteriaData(System.Int32 index);
        /// <summary>
        /// Same single-index shape as DeleteCriteriaData, under DISPID 439.
        /// </summary>
        [DispIdAttribute(439)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void InsertCriteriaData(System.Int32 index);
        /// <summary>
        /// Two by-value indices, source first, then destination.
        /// </summary>
        [DispIdAttribute(440)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void DuplicateCriteriaData(System.Int32 fromIndex, System.Int32 toIndex);
        /// <summary>
        /// Read-only VARIANT_BOOL under DISPID 441.
        /// </summary>
        [DispIdAttribute(441)]
        System.Boolean Paused
        {
            [
            DispIdAttribute(441)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// A void call with no arguments under DISPID 442.
        /// </summary>
        [DispIdAttribute(442)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void UpdateResultPlotWhileSolving();
        /// <summary>
        /// Typed Int32 rather than an enum, unlike ThroughThicknessBendingStress, so raw integers
        /// are passed.
        /// </summary>
        [DispIdAttribute(443)]
        System.Int32 ZeroThroughThicknessBendingStress
        {
            [
            DispIdAttribute(443)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(443)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Returns an IDispatch pointer as object under DISPID 444.
        /// </summary>
        [DispIdAttribute(444)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        System.Object AddSTLSmoothing();
        /// <summary>
        /// Unsigned getter and setter under DISPID 445.
        /// </summary>
        [DispIdAttribute(445)]
        System.UInt32 RpmSetNumber
        {
            [
            DispIdAttribute(445)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(445)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Returns a typed interface pointer, so no cast from object is needed.
        /// </summary>
        [DispIdAttribute(446)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        IDSErpWaterfallTableData GetErpWaterfallTableData();
        /// <summary>
        /// No arguments; the BSTR retval is copied into a managed string.
        /// </summary>
        [DispIdAttribute(447)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        System.String CreateXMLFile();
        /// <summary>
        /// Enum getter and setter under DISPID 448.
        /// </summary>
        [DispIdAttribute(448)]
        Melmedex.Common.Interop.DSObjectTypes.DSResulDataProcessingEvaluationType ResultDataProcessingEvaluation
        {
            [
            DispIdAttribute(448)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(448)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// The path goes in as a BSTR, the two doubles by value, and the SD_SynthesisMethod as its
        /// underlying integer.
        /// </summary>
        [DispIdAttribute(449)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void CreateWavFileForHarmonic([InAttribute][MarshalAsAttribute(UnmanagedType.BStr)] System.String filePath, [InAttribute] System.Double dDuration, [InAttribute] System.Double dSamplingFrequency, [InAttribute] Melmedex.Common.Interop.DSObjectTypes.SD_SynthesisMethod eSynthesisMethod);
        /// <summary>
        /// Signed getter and setter under DISPID 450.
        /// </summary>
        [DispIdAttribute(450)]
        System.Int32 CyclicSectorDisplayRangeBegin
        {
            [
            DispIdAttribute(450)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(450)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 451.
        /// </summary>
        [DispIdAttribute(451)]
        Melmedex.Common.Interop.DSObjectTypes.DSSolutionCombinationDriverStyle SolutionCombinationDriver
        {
            [
            DispIdAttribute(451)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(451)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Read-only BSTR under DISPID 452.
        /// </summary>
        [DispIdAttribute(452)]
        System.String PlotDataUnitString
        {
            [
            DispIdAttribute(452)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Takes a signed type code and returns a BSTR; this is a method, separate from the
        /// PlotDataUnitString property.
        /// </summary>
        [DispIdAttribute(453)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        System.String PlotDataUnitStringFromType([InAttribute] System.Int32 uType);
        /// <summary>
        /// Read-only enum; the returned integer is cast to the enum type even if it is not a
        /// defined member.
        /// </summary>
        [DispIdAttribute(454)]
        Melmedex.Common.Interop.DSObjectTypes.DSResultSetNumberPropertyName SetNumberPropertyName
        {
            [
            DispIdAttribute(454)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// BSTR getter and setter under DISPID 455.
        /// </summary>
        [DispIdAttribute(455)]
        System.String GlobalIDSelection
        {
            [
            DispIdAttribute(455)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(455)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute, MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Enum getter and setter under DISPID 456.
        /// </summary>
        [DispIdAttribute(456)]
        Melmedex.Common.Interop.DSObjectTypes.DSLinePresssureResultBasedOn LinePressureBasedOn
        {
            [
            DispIdAttribute(456)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(456)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// Declared as a method with a Boolean result, so callers invoke it with parentheses.
        /// </summary>
        [DispIdAttribute(457)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.Boolean GetShowGeomDefineBySolverComponent();
        /// <summary>
        /// Unsigned getter and setter under DISPID 458.
        /// </summary>
        [DispIdAttribute(458)]
        System.UInt32 ExtraMeshId
        {
            [
            DispIdAttribute(458)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(458)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// IDispatch getter and setter under DISPID 339, the same shape as PlySelection under 313.
        /// </summary>
        [DispIdAttribute(339)]
        System.Object PliesSelection
        {
            [
            DispIdAttribute(339)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(339)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute, MarshalAsAttribute(UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// Signed getter and setter under DISPID 340.
        /// </summary>
        [DispIdAttribute(340)]
        System.Int32 PliesId
        {
            [
            DispIdAttribute(340)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(340)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// The path goes in as a BSTR, and the call returns nothing.
        /// </summary>
        [DispIdAttribute(459)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void CreateWavFileForTransient([InAttribute][MarshalAsAttribute(UnmanagedType.BStr)] System.String filePath);
        /// <summary>
        /// Read-only VARIANT_BOOL under DISPID 460.
        /// </summary>
        [DispIdAttribute(460)]
        System.Boolean IsGeneralResult
        {
            [
            DispIdAttribute(460)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Signed getter and setter under DISPID 461.
        /// </summary>
        [DispIdAttribute(461)]
        System.Int32 EnvironmentSelection
        {
            [
            DispIdAttribute(461)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [
            DispIdAttribute(461)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute]
            set;
        }
        /// <summary>
        /// The last declared member, so its getter holds the final vtable slot; new members go
        /// after it, because inserting earlier shifts every later slot.
        /// </summary>
        [DispIdAttribute(462)]
        System.Boolean IsResultEvalStage
        {
            [
            DispIdAttribute(462)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
