/*
 * Declares a COM-imported class that stands in for a creatable COM object holding a set of
 * analysis options. It exposes them as typed properties plus a few methods, each bound to a fixed
 * dispatch identifier. No member has a managed body: every getter, setter and method is extern, so
 * the runtime forwards each call to the underlying COM object, and any checking, defaulting or
 * recalculation happens there. Some members are public and virtual, and the same common members
 * appear again as explicit implementations of IAQWAObjectCommonHelper. The two sets share DispId
 * numbers, so both reach the same COM entry points. A failing HRESULT from any of these calls
 * surfaces in managed code as an exception rather than a return code.
 */
namespace Melmedex.Common.Interop.AQWAObjects;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// With ComImport and this Guid, constructing the class with new makes the runtime create the COM
/// object registered under that CLSID and wrap it, instead of running managed code.
/// ClassInterfaceType.None means no separate class interface is generated, so callers work through
/// the two interfaces listed on the declaration. FCanCreate marks the type library entry as
/// creatable. Changing the Guid would point creation at a different registration.
/// </summary>
[ComImport]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[Guid("F6C092EB-09DE-4538-8169-D53187F60EEE")]
public class _AQWAAnalysisOptionsClass : IAQWAAnalysisOptions, IAQWAObjectCommonHelper {
    /// <summary>
    /// The object's identifier is read-only and unsigned. DispId 11 is also used by the explicit
    /// IAQWAObjectCommonHelper.ID, so both routes reach the same COM property. A late-bound caller
    /// that asks for dispatch id 11 gets this value whichever interface it came through.
    /// </summary>
    [DispId(11)]
    public virtual extern uint ID {
        // InternalCall together with extern means there is no IL body to edit. The runtime
        // supplies the call, so adding logic here would need a separate managed wrapper rather
        // than a change to this accessor.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        get;
    }

    /// <summary>
    /// The object's class is reported as a KAQWAClassID enum value and cannot be set from managed
    /// code, because only a getter is declared. A value that the enum does not name still arrives
    /// as a plain number cast to the enum type, because C# enums do not restrict their range.
    /// </summary>
    [DispId(12)]
    public virtual extern KAQWAClassID Class {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        get;
    }

    /// <summary>
    /// Name is the first read/write member here and shows the pattern most string properties
    /// follow: the getter returns a BSTR that is converted to a managed string, and the setter
    /// passes the managed string in as a BSTR.
    /// </summary>
    [DispId(1)]
    public virtual extern string Name {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        // The setter's value is marked In, so it is marshalled only toward the COM object and
        // nothing is copied back into the caller's argument after the call.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// IsPropagated, IsLinked and LinkedItemName are all read-only here. This class keeps no rule
    /// between them: whether LinkedItemName is empty when IsLinked is false is decided by the COM
    /// object, so callers should test both rather than assume.
    /// </summary>
    [DispId(24)]
    public virtual extern bool IsPropagated {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        get;
    }

    [DispId(25)]
    public virtual extern bool IsLinked {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        get;
    }

    [DispId(23)]
    public virtual extern string LinkedItemName {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    /// <summary>
    /// NameSuffix and Hash have the same get/set shape as Name. The wrapper does no validation, so
    /// any string, including an empty one, is passed straight through in the setter.
    /// </summary>
    [DispId(5)]
    public virtual extern string NameSuffix {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    [DispId(6)]
    public virtual extern string Hash {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// Image is read/write on this class, but the explicit IAQWAObjectCommonHelper.Image declared
    /// further down has only a getter. Code holding the object as that interface therefore cannot
    /// assign it without casting back to this class or to an interface that declares the setter.
    /// </summary>
    [DispId(13)]
    public virtual extern string Image {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    [DispId(14)]
    public virtual extern string SelectedImage {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    /// <summary>
    /// ChildrenCount is an int and pairs with get_Children below. This class does not check indexes
    /// against the count, so a loop such as for (i = 0; i &lt; ChildrenCount; i++) get_Children(i)
    /// relies on the COM object to reject or handle out-of-range values.
    /// </summary>
    [DispId(15)]
    public virtual extern int ChildrenCount {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        get;
    }

    /// <summary>
    /// ButtonPress takes an int and an object that is marshalled as an IDispatch pointer. The
    /// object passed must be a COM-visible object or a COM wrapper that can supply IDispatch,
    /// otherwise marshalling fails before the COM method runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(19)]
    public virtual extern void ButtonPress([In] int dispid, [In]
        [MarshalAs(UnmanagedType.IDispatch)]
        object pDisp);

    /// <summary>
    /// UpdateType is an enum read/write property; the setter's value is marked In, so it travels
    /// only into the COM object and nothing is written back. Any integer can be cast to the enum in
    /// C#, so the COM object is the only place an unnamed value could be refused.
    /// </summary>
    [DispId(4)]
    public virtual extern KAQWAUpdateType UpdateType {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [param: In]
        set;
    }

    /// <summary>
    /// ShowIfBetaOnly is a bool. For COM calls like this one the runtime marshals it by default as
    /// a VARIANT_BOOL, where true is -1 and false is 0, not as a one-byte value.
    /// </summary>
    [DispId(7)]
    public virtual extern bool ShowIfBetaOnly {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [param: In]
        set;
    }

    /// <summary>
    /// UptoDateState, IsAnalysisSpecific and IsHiddenFromTree are reported by the COM object and
    /// have no setters. Any change to them can only come from operations on the COM side, not from
    /// assignments here.
    /// </summary>
    [DispId(20)]
    public virtual extern KAQWAIconState UptoDateState {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        get;
    }

    [DispId(21)]
    public virtual extern bool IsAnalysisSpecific {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        get;
    }

    [DispId(22)]
    public virtual extern bool IsHiddenFromTree {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        get;
    }

    /// <summary>
    /// Visibility carries no DispId attribute, unlike its neighbours, so this class fixes no
    /// dispatch number for it. Its setter also omits MarshalAs, but strings in COM interop default
    /// to BSTR, so both directions marshal the same way as Name.
    /// </summary>
    public virtual extern string Visibility {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// ParentID is unsigned like ID and likewise has no DispId attribute here. Only a getter
    /// exists, so the parent link cannot be changed through this property.
    /// </summary>
    public virtual extern uint ParentID {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// This member and the two that follow are parameterised getters written as methods with a get_
    /// prefix, each taking an int argument. The argument is an int of the same form as the DispId
    /// values in this class, for example 156 on StartTime. What the COM object does with a number
    /// it does not know is decided on the COM side.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string get_ParamNameByDispid([In] int dispid);

    /// <summary>
    /// get_UnitType returns a KAQWAType enum for the given int. Like the getters above, it performs
    /// no lookup in managed code; the whole mapping lives in the COM object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    public virtual extern KAQWAType get_UnitType([In] int dispid);

    /// <summary>
    /// MarshalAs Struct on an object return means the result comes back as a VARIANT and is
    /// converted to whatever managed type matches its contents. Callers must therefore test or cast
    /// the returned object rather than assume one fixed type.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(17)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object get_Children([In] int i);

    /// <summary>
    /// PreSolveOperation and PreSolveCommand are independent properties here, and the same holds
    /// for the post-solve pair below. Setting the operation does not clear or fill the command in
    /// this class; any dependency between them is enforced only by the COM object.
    /// </summary>
    [DispId(418)]
    public virtual extern KAQWAPreSolveOperation PreSolveOperation {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(418)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(418)]
        [param: In]
        set;
    }

    [DispId(411)]
    public virtual extern string PreSolveCommand {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(411)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(411)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// PostSolveOperation and PostSolveCommand use DispIds 419 and 414. Like the pre-solve pair at
    /// 418 and 411, the numbers are not adjacent, so they cannot be located by adding an offset to
    /// one another.
    /// </summary>
    [DispId(419)]
    public virtual extern KAQWAPostSolveOperation PostSolveOperation {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(419)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(419)]
        [param: In]
        set;
    }

    [DispId(414)]
    public virtual extern string PostSolveCommand {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(414)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(414)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// The long run of bool properties from here on follows one shape: a getter, and a setter whose
    /// value is marked In. Their DispIds are not in file order (103, 104, 105, 108, then 406, 109,
    /// 110), so each member is identified by its number, not its position. Reordering declarations
    /// does not change which COM property a call reaches, but editing a number does.
    /// </summary>
    [DispId(103)]
    public virtual extern bool CONV {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        [param: In]
        set;
    }

    [DispId(104)]
    public virtual extern bool CQTF {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        [param: In]
        set;
    }

    [DispId(105)]
    public virtual extern bool CRAO {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        [param: In]
        set;
    }

    [DispId(108)]
    public virtual extern bool FDLL {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        [param: In]
        set;
    }

    /// <summary>
    /// SUFC sits among the low-numbered flags but uses DispId 406. A maintainer scanning for a free
    /// number cannot rely on the surrounding values being a complete range.
    /// </summary>
    [DispId(406)]
    public virtual extern bool SUFC {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(406)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(406)]
        [param: In]
        set;
    }

    [DispId(109)]
    public virtual extern bool FQTF {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        [param: In]
        set;
    }

    [DispId(110)]
    public virtual extern bool GLAM {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        [param: In]
        set;
    }

    [DispId(111)]
    public virtual extern bool GOON {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        [param: In]
        set;
    }

    [DispId(112)]
    public virtual extern bool LAAR {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        [param: In]
        set;
    }

    /// <summary>
    /// LAAR_LSAR is an enum of type KAQWAJointForcesAxes placed between the bool properties LAAR
    /// and LSAR. The wrapper keeps no rule linking the three: each is read and written on its own,
    /// and any dependency is applied only by the COM object.
    /// </summary>
    [DispId(163)]
    public virtual extern KAQWAJointForcesAxes LAAR_LSAR {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(163)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(163)]
        [param: In]
        set;
    }

    /// <summary>
    /// LHFR uses DispId 405, which falls in the 400s block used elsewhere for later-numbered
    /// options, while its neighbours here are in the 100s. Look numbers up by the attribute, not by
    /// position in this file.
    /// </summary>
    [DispId(405)]
    public virtual extern bool LHFR {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(405)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(405)]
        [param: In]
        set;
    }

    [DispId(114)]
    public virtual extern bool LNST {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        [param: In]
        set;
    }

    [DispId(115)]
    public virtual extern bool LSAR {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        [param: In]
        set;
    }

    [DispId(116)]
    public virtual extern bool LSTF {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        [param: In]
        set;
    }

    [DispId(117)]
    public virtual extern bool MCNV {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        [param: In]
        set;
    }

    [DispId(118)]
    public virtual extern bool MRAO {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        [param: In]
        set;
    }

    /// <summary>
    /// MQTF uses DispId 403 and UseMQTF uses 404. The two are separate bool properties; setting one
    /// does not change the other through this class.
    /// </summary>
    [DispId(403)]
    public virtual extern bool MQTF {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(403)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(403)]
        [param: In]
        set;
    }

    [DispId(120)]
    public virtual extern bool NOBL {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        [param: In]
        set;
    }

    [DispId(121)]
    public virtual extern bool NOCP {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        [param: In]
        set;
    }

    [DispId(122)]
    public virtual extern bool NODL {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        [param: In]
        set;
    }

    [DispId(123)]
    public virtual extern bool NODR {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(123)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(123)]
        [param: In]
        set;
    }

    [DispId(127)]
    public virtual extern bool NOWD {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(127)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(127)]
        [param: In]
        set;
    }

    [DispId(128)]
    public virtual extern bool NPPP {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(128)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(128)]
        [param: In]
        set;
    }

    [DispId(129)]
    public virtual extern bool NQTF {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(129)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(129)]
        [param: In]
        set;
    }

    /// <summary>
    /// LDRG, MNVR and WHLS are interleaved with the 100s block but carry 164, 425 and 165. This is
    /// another place where file order and DispId order differ.
    /// </summary>
    [DispId(164)]
    public virtual extern bool LDRG {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(164)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(164)]
        [param: In]
        set;
    }

    [DispId(425)]
    public virtual extern bool MNVR {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(425)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(425)]
        [param: In]
        set;
    }

    [DispId(165)]
    public virtual extern bool WHLS {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(165)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(165)]
        [param: In]
        set;
    }

    [DispId(131)]
    public virtual extern bool NYWD {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(131)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(131)]
        [param: In]
        set;
    }

    [DispId(133)]
    public virtual extern bool RDEP {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(133)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(133)]
        [param: In]
        set;
    }

    [DispId(136)]
    public virtual extern bool SDRG {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(136)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(136)]
        [param: In]
        set;
    }

    [DispId(175)]
    public virtual extern bool SEAG {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(175)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(175)]
        [param: In]
        set;
    }

    [DispId(137)]
    public virtual extern bool SQTF {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(137)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(137)]
        [param: In]
        set;
    }

    /// <summary>
    /// ResultsSize is a double with no range check in managed code. Negative values, infinity and
    /// NaN are all passed through unchanged to the COM object.
    /// </summary>
    [DispId(148)]
    public virtual extern double ResultsSize {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(148)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(148)]
        [param: In]
        set;
    }

    [DispId(149)]
    public virtual extern bool PRSS {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(149)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(149)]
        [param: In]
        set;
    }

    [DispId(150)]
    public virtual extern bool PRPT {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(150)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(150)]
        [param: In]
        set;
    }

    [DispId(151)]
    public virtual extern bool PRPR {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(151)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(151)]
        [param: In]
        set;
    }

    [DispId(152)]
    public virtual extern bool PPEL {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(152)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(152)]
        [param: In]
        set;
    }

    [DispId(153)]
    public virtual extern bool AHD1 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(153)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(153)]
        [param: In]
        set;
    }

    [DispId(154)]
    public virtual extern bool AHD {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(154)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(154)]
        [param: In]
        set;
    }

    /// <summary>
    /// RunAqwa2Neut is a plain bool flag at DispId 417. Like every other setter here, it only
    /// stores the value through COM and triggers nothing in managed code.
    /// </summary>
    [DispId(417)]
    public virtual extern bool RunAqwa2Neut {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(417)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(417)]
        [param: In]
        set;
    }

    [DispId(173)]
    public virtual extern bool PBIS {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(173)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(173)]
        [param: In]
        set;
    }

    [DispId(174)]
    public virtual extern bool PRST {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(174)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(174)]
        [param: In]
        set;
    }

    [DispId(404)]
    public virtual extern bool UseMQTF {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(404)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(404)]
        [param: In]
        set;
    }

    /// <summary>
    /// SSPC is a signed int while SSPCSubDir just below is an unsigned uint. Values moving between
    /// the two need an explicit cast: for example, (uint)-1 becomes 4294967295 in an unchecked
    /// context and throws in a checked one.
    /// </summary>
    [DispId(170)]
    public virtual extern int SSPC {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(170)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(170)]
        [param: In]
        set;
    }

    [DispId(171)]
    public virtual extern uint SSPCSubDir {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(171)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(171)]
        [param: In]
        set;
    }

    /// <summary>
    /// LibMaxIters is unsigned, so negative iteration counts cannot be expressed. Zero is
    /// representable, and any meaning it has is up to the COM object.
    /// </summary>
    [DispId(177)]
    public virtual extern uint LibMaxIters {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(177)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(177)]
        [param: In]
        set;
    }

    /// <summary>
    /// LibMaxMovementType is an enum of type KAQWAAutoOrManual at DispId 178. The matching
    /// LibMaxErrorType uses 179. Both are independent of the numbered groups that follow as far as
    /// this class is concerned.
    /// </summary>
    [DispId(178)]
    public virtual extern KAQWAAutoOrManual LibMaxMovementType {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(178)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(178)]
        [param: In]
        set;
    }

    /// <summary>
    /// This opens the first of five numbered movement groups, _01 through _05. Each group has one
    /// uint (DispIds 180 to 184) followed by six doubles in the order MovementX, MovementY,
    /// MovementZ, RotationX, RotationY, RotationZ. The double block for group n starts at 330 + 12
    /// × (n − 1), so group 1 uses 330 to 335.
    /// </summary>
    [DispId(180)]
    public virtual extern uint LibMMVEStr_01 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(180)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(180)]
        [param: In]
        set;
    }

    /// <summary>
    /// The six doubles of a group take consecutive numbers, so the first one here is 330 and
    /// LibMaxRotationZ_01 is 335. The gap of six before group 2 at 342 is filled by the matching
    /// error group, 336 to 341.
    /// </summary>
    [DispId(330)]
    public virtual extern double LibMaxMovementX_01 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(330)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(330)]
        [param: In]
        set;
    }

    [DispId(331)]
    public virtual extern double LibMaxMovementY_01 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(331)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(331)]
        [param: In]
        set;
    }

    [DispId(332)]
    public virtual extern double LibMaxMovementZ_01 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(332)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(332)]
        [param: In]
        set;
    }

    [DispId(333)]
    public virtual extern double LibMaxRotationX_01 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(333)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(333)]
        [param: In]
        set;
    }

    [DispId(334)]
    public virtual extern double LibMaxRotationY_01 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(334)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(334)]
        [param: In]
        set;
    }

    [DispId(335)]
    public virtual extern double LibMaxRotationZ_01 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(335)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(335)]
        [param: In]
        set;
    }

    /// <summary>
    /// Group 2 follows the pattern: LibMMVEStr_02 is 181 and its doubles run 330 + 12 = 342 through
    /// 347, so LibMaxRotationZ_02 is 347.
    /// </summary>
    [DispId(181)]
    public virtual extern uint LibMMVEStr_02 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(181)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(181)]
        [param: In]
        set;
    }

    [DispId(342)]
    public virtual extern double LibMaxMovementX_02 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(342)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(342)]
        [param: In]
        set;
    }

    [DispId(343)]
    public virtual extern double LibMaxMovementY_02 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(343)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(343)]
        [param: In]
        set;
    }

    [DispId(344)]
    public virtual extern double LibMaxMovementZ_02 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(344)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(344)]
        [param: In]
        set;
    }

    [DispId(345)]
    public virtual extern double LibMaxRotationX_02 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(345)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(345)]
        [param: In]
        set;
    }

    [DispId(346)]
    public virtual extern double LibMaxRotationY_02 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(346)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(346)]
        [param: In]
        set;
    }

    [DispId(347)]
    public virtual extern double LibMaxRotationZ_02 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(347)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(347)]
        [param: In]
        set;
    }

    /// <summary>
    /// Group 3: LibMMVEStr_03 is 182, and its doubles start at 330 + 24 = 354 and end at 359. The
    /// error group with the same suffix then takes 360 to 365.
    /// </summary>
    [DispId(182)]
    public virtual extern uint LibMMVEStr_03 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(182)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(182)]
        [param: In]
        set;
    }

    [DispId(354)]
    public virtual extern double LibMaxMovementX_03 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(354)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(354)]
        [param: In]
        set;
    }

    [DispId(355)]
    public virtual extern double LibMaxMovementY_03 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(355)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(355)]
        [param: In]
        set;
    }

    [DispId(356)]
    public virtual extern double LibMaxMovementZ_03 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(356)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(356)]
        [param: In]
        set;
    }

    [DispId(357)]
    public virtual extern double LibMaxRotationX_03 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(357)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(357)]
        [param: In]
        set;
    }

    [DispId(358)]
    public virtual extern double LibMaxRotationY_03 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(358)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(358)]
        [param: In]
        set;
    }

    [DispId(359)]
    public virtual extern double LibMaxRotationZ_03 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(359)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(359)]
        [param: In]
        set;
    }

    /// <summary>
    /// Group 4: LibMMVEStr_04 is 183, with doubles at 330 + 36 = 366 through 371.
    /// </summary>
    [DispId(183)]
    public virtual extern uint LibMMVEStr_04 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(183)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(183)]
        [param: In]
        set;
    }

    [DispId(366)]
    public virtual extern double LibMaxMovementX_04 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(366)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(366)]
        [param: In]
        set;
    }

    [DispId(367)]
    public virtual extern double LibMaxMovementY_04 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(367)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(367)]
        [param: In]
        set;
    }

    [DispId(368)]
    public virtual extern double LibMaxMovementZ_04 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(368)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(368)]
        [param: In]
        set;
    }

    [DispId(369)]
    public virtual extern double LibMaxRotationX_04 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(369)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(369)]
        [param: In]
        set;
    }

    [DispId(370)]
    public virtual extern double LibMaxRotationY_04 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(370)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(370)]
        [param: In]
        set;
    }

    [DispId(371)]
    public virtual extern double LibMaxRotationZ_04 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(371)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(371)]
        [param: In]
        set;
    }

    /// <summary>
    /// Group 5, the last: LibMMVEStr_05 is 184, with doubles at 330 + 48 = 378 through 383. Adding
    /// a sixth group on the same stride would need 390 to 395, but whether the COM object defines
    /// those numbers cannot be known from this class.
    /// </summary>
    [DispId(184)]
    public virtual extern uint LibMMVEStr_05 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(184)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(184)]
        [param: In]
        set;
    }

    [DispId(378)]
    public virtual extern double LibMaxMovementX_05 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(378)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(378)]
        [param: In]
        set;
    }

    [DispId(379)]
    public virtual extern double LibMaxMovementY_05 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(379)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(379)]
        [param: In]
        set;
    }

    [DispId(380)]
    public virtual extern double LibMaxMovementZ_05 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(380)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(380)]
        [param: In]
        set;
    }

    [DispId(381)]
    public virtual extern double LibMaxRotationX_05 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(381)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(381)]
        [param: In]
        set;
    }

    [DispId(382)]
    public virtual extern double LibMaxRotationY_05 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(382)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(382)]
        [param: In]
        set;
    }

    [DispId(383)]
    public virtual extern double LibMaxRotationZ_05 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(383)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(383)]
        [param: In]
        set;
    }

    /// <summary>
    /// LibMaxErrorType begins the error side, mirroring LibMaxMovementType above. It is followed by
    /// five groups of one uint (230 to 234) and six doubles, ordered TraErrorX, TraErrorY,
    /// TraErrorZ, RotErrorX, RotErrorY, RotErrorZ.
    /// </summary>
    [DispId(179)]
    public virtual extern KAQWAAutoOrManual LibMaxErrorType {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(179)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(179)]
        [param: In]
        set;
    }

    /// <summary>
    /// The error doubles for group n start at 336 + 12 × (n − 1). Each group therefore sits
    /// directly after the movement group with the same suffix: group 1 here runs from 336 to 341,
    /// right after movement 330 to 335.
    /// </summary>
    [DispId(230)]
    public virtual extern uint LibMERRStr_01 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(230)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(230)]
        [param: In]
        set;
    }

    [DispId(336)]
    public virtual extern double LibMaxTraErrorX_01 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(336)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(336)]
        [param: In]
        set;
    }

    [DispId(337)]
    public virtual extern double LibMaxTraErrorY_01 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(337)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(337)]
        [param: In]
        set;
    }

    [DispId(338)]
    public virtual extern double LibMaxTraErrorZ_01 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(338)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(338)]
        [param: In]
        set;
    }

    [DispId(339)]
    public virtual extern double LibMaxRotErrorX_01 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(339)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(339)]
        [param: In]
        set;
    }

    [DispId(340)]
    public virtual extern double LibMaxRotErrorY_01 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(340)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(340)]
        [param: In]
        set;
    }

    [DispId(341)]
    public virtual extern double LibMaxRotErrorZ_01 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(341)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(341)]
        [param: In]
        set;
    }

    /// <summary>
    /// Group 2 errors: LibMERRStr_02 is 231, and its doubles are 336 + 12 = 348 through 353,
    /// sitting between movement group 2 (342 to 347) and movement group 3 (354 to 359).
    /// </summary>
    [DispId(231)]
    public virtual extern uint LibMERRStr_02 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(231)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(231)]
        [param: In]
        set;
    }

    [DispId(348)]
    public virtual extern double LibMaxTraErrorX_02 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(348)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(348)]
        [param: In]
        set;
    }

    [DispId(349)]
    public virtual extern double LibMaxTraErrorY_02 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(349)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(349)]
        [param: In]
        set;
    }

    [DispId(350)]
    public virtual extern double LibMaxTraErrorZ_02 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(350)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(350)]
        [param: In]
        set;
    }

    [DispId(351)]
    public virtual extern double LibMaxRotErrorX_02 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(351)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(351)]
        [param: In]
        set;
    }

    [DispId(352)]
    public virtual extern double LibMaxRotErrorY_02 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(352)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(352)]
        [param: In]
        set;
    }

    [DispId(353)]
    public virtual extern double LibMaxRotErrorZ_02 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(353)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(353)]
        [param: In]
        set;
    }

    /// <summary>
    /// Group 3 errors: LibMERRStr_03 is 232, and its doubles are 360 through 365.
    /// </summary>
    [DispId(232)]
    public virtual extern uint LibMERRStr_03 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(232)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(232)]
        [param: In]
        set;
    }

    [DispId(360)]
    public virtual extern double LibMaxTraErrorX_03 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(360)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(360)]
        [param: In]
        set;
    }

    [DispId(361)]
    public virtual extern double LibMaxTraErrorY_03 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(361)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(361)]
        [param: In]
        set;
    }

    [DispId(362)]
    public virtual extern double LibMaxTraErrorZ_03 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(362)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(362)]
        [param: In]
        set;
    }

    [DispId(363)]
    public virtual extern double LibMaxRotErrorX_03 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(363)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(363)]
        [param: In]
        set;
    }

    [DispId(364)]
    public virtual extern double LibMaxRotErrorY_03 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(364)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(364)]
        [param: In]
        set;
    }

    [DispId(365)]
    public virtual extern double LibMaxRotErrorZ_03 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(365)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(365)]
        [param: In]
        set;
    }

    /// <summary>
    /// Group 4 errors: LibMERRStr_04 is 233, and its doubles are 372 through 377.
    /// </summary>
    [DispId(233)]
    public virtual extern uint LibMERRStr_04 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(233)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(233)]
        [param: In]
        set;
    }

    [DispId(372)]
    public virtual extern double LibMaxTraErrorX_04 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(372)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(372)]
        [param: In]
        set;
    }

    [DispId(373)]
    public virtual extern double LibMaxTraErrorY_04 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(373)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(373)]
        [param: In]
        set;
    }

    [DispId(374)]
    public virtual extern double LibMaxTraErrorZ_04 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(374)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(374)]
        [param: In]
        set;
    }

    [DispId(375)]
    public virtual extern double LibMaxRotErrorX_04 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(375)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(375)]
        [param: In]
        set;
    }

    [DispId(376)]
    public virtual extern double LibMaxRotErrorY_04 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(376)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(376)]
        [param: In]
        set;
    }

    [DispId(377)]
    public virtual extern double LibMaxRotErrorZ_04 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(377)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(377)]
        [param: In]
        set;
    }

    /// <summary>
    /// Group 5 errors: LibMERRStr_05 is 234, and its doubles are 384 through 389. This closes the
    /// interleaved run that spans 330 to 389 with no gaps.
    /// </summary>
    [DispId(234)]
    public virtual extern uint LibMERRStr_05 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(234)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(234)]
        [param: In]
        set;
    }

    [DispId(384)]
    public virtual extern double LibMaxTraErrorX_05 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(384)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(384)]
        [param: In]
        set;
    }

    [DispId(385)]
    public virtual extern double LibMaxTraErrorY_05 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(385)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(385)]
        [param: In]
        set;
    }

    [DispId(386)]
    public virtual extern double LibMaxTraErrorZ_05 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(386)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(386)]
        [param: In]
        set;
    }

    [DispId(387)]
    public virtual extern double LibMaxRotErrorX_05 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(387)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(387)]
        [param: In]
        set;
    }

    [DispId(388)]
    public virtual extern double LibMaxRotErrorY_05 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(388)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(388)]
        [param: In]
        set;
    }

    [DispId(389)]
    public virtual extern double LibMaxRotErrorZ_05 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(389)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(389)]
        [param: In]
        set;
    }

    /// <summary>
    /// AnalysisTHType, AnalysisFerType and AnalysisLibType are three separate enum properties at
    /// 155, 168 and 172. Nothing in this class makes setting one reset or restrict the others.
    /// </summary>
    [DispId(155)]
    public virtual extern KAQWAAnalysisTHType AnalysisTHType {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(155)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(155)]
        [param: In]
        set;
    }

    [DispId(168)]
    public virtual extern KAQWAAnalysisFerType AnalysisFerType {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(168)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(168)]
        [param: In]
        set;
    }

    [DispId(172)]
    public virtual extern KAQWAAnalysisLibType AnalysisLibType {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(172)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(172)]
        [param: In]
        set;
    }

    /// <summary>
    /// StartTime, TimeStep, OutputTimeStep, Duration, NoOfSteps and FinishTime are each stored
    /// through their own COM property. This class does no arithmetic between them, so setting
    /// StartTime 0, TimeStep 0.5 and NoOfSteps 100 does not by itself make FinishTime read 50.
    /// Whether the COM object derives one from another is not shown here, so read values back
    /// rather than assuming they stay consistent.
    /// </summary>
    [DispId(156)]
    public virtual extern double StartTime {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(156)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(156)]
        [param: In]
        set;
    }

    /// <summary>
    /// TimeStep is a double with no check for zero or negative values in managed code; such values
    /// are sent to the COM object as given.
    /// </summary>
    [DispId(157)]
    public virtual extern double TimeStep {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(157)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(157)]
        [param: In]
        set;
    }

    [DispId(416)]
    public virtual extern double OutputTimeStep {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(416)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(416)]
        [param: In]
        set;
    }

    [DispId(166)]
    public virtual extern double Duration {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(166)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(166)]
        [param: In]
        set;
    }

    /// <summary>
    /// NoOfSteps is unsigned, unlike the double time values around it. Computing it from a double
    /// needs an explicit conversion, which truncates toward zero: (uint)99.9 gives 99.
    /// </summary>
    [DispId(158)]
    public virtual extern uint NoOfSteps {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(158)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(158)]
        [param: In]
        set;
    }

    [DispId(159)]
    public virtual extern double FinishTime {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(159)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(159)]
        [param: In]
        set;
    }

    /// <summary>
    /// StartingPosition is an enum of type KAQWAStartingPosition, and UseCableDynamics and
    /// LibReqConvergence are bools. Each is written only through its own COM property.
    /// </summary>
    [DispId(160)]
    public virtual extern KAQWAStartingPosition StartingPosition {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(160)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(160)]
        [param: In]
        set;
    }

    [DispId(161)]
    public virtual extern bool UseCableDynamics {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(161)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(161)]
        [param: In]
        set;
    }

    [DispId(400)]
    public virtual extern bool LibReqConvergence {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(400)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(400)]
        [param: In]
        set;
    }

    /// <summary>
    /// RequestedCoresType and RequestedCores are separate properties. Assigning a core count here
    /// does not change the type, and the wrapper does not compare the count against the machine.
    /// </summary>
    [DispId(401)]
    public virtual extern KAQWARequestedCoresType RequestedCoresType {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(401)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(401)]
        [param: In]
        set;
    }

    [DispId(402)]
    public virtual extern uint RequestedCores {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(402)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(402)]
        [param: In]
        set;
    }

    /// <summary>
    /// WaveElevationRefX and WaveElevationRefY are two independent doubles, so setting a point
    /// means making two COM calls. Another caller could read the pair between those two writes.
    /// </summary>
    [DispId(408)]
    public virtual extern double WaveElevationRefX {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(408)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(408)]
        [param: In]
        set;
    }

    [DispId(409)]
    public virtual extern double WaveElevationRefY {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(409)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(409)]
        [param: In]
        set;
    }

    /// <summary>
    /// PREV_TPRV is a bool at DispId 412. Its name is used as it stands.
    /// </summary>
    [DispId(412)]
    public virtual extern bool PREV_TPRV {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(412)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(412)]
        [param: In]
        set;
    }

    /// <summary>
    /// StateCheck takes no arguments and returns nothing, so any outcome must be seen either in
    /// properties read afterward or as an exception raised from a failing HRESULT.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(162)]
    public virtual extern void StateCheck();

    /// <summary>
    /// From here to the end, the common members are declared again as explicit
    /// IAQWAObjectCommonHelper implementations. They are reachable only through a reference of that
    /// interface type, and they reuse the same DispIds as the public members above. Keep each
    /// pair's number and marshalling identical, or the two routes will stop reaching the same COM
    /// member.
    /// </summary>
    [DispId(11)]
    extern uint IAQWAObjectCommonHelper.ID {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        get;
    }

    [DispId(12)]
    extern KAQWAClassID IAQWAObjectCommonHelper.Class {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        get;
    }

    /// <summary>
    /// The explicit Name keeps the BStr marshalling in both directions, matching the public Name
    /// above. A change to one of the two declarations should be made to the other as well.
    /// </summary>
    [DispId(1)]
    extern string IAQWAObjectCommonHelper.Name {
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

    [DispId(24)]
    extern bool IAQWAObjectCommonHelper.IsPropagated {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        get;
    }

    [DispId(25)]
    extern bool IAQWAObjectCommonHelper.IsLinked {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        get;
    }

    [DispId(23)]
    extern string IAQWAObjectCommonHelper.LinkedItemName {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [DispId(5)]
    extern string IAQWAObjectCommonHelper.NameSuffix {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    [DispId(6)]
    extern string IAQWAObjectCommonHelper.Hash {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// This explicit Image has only a getter, while the public Image has both. Any assignment
    /// through the helper interface will not compile, even though the COM object itself accepts a
    /// set through the class.
    /// </summary>
    [DispId(13)]
    extern string IAQWAObjectCommonHelper.Image {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [DispId(14)]
    extern string IAQWAObjectCommonHelper.SelectedImage {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [DispId(15)]
    extern int IAQWAObjectCommonHelper.ChildrenCount {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        get;
    }

    /// <summary>
    /// The explicit ButtonPress mirrors the public one at DispId 19, including IDispatch
    /// marshalling of the second argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(19)]
    extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In]
        [MarshalAs(UnmanagedType.IDispatch)]
        object pDisp);

    /// <summary>
    /// UpdateType and ShowIfBetaOnly stay writable through the helper interface, unlike Image, so
    /// their setters exist on both routes.
    /// </summary>
    [DispId(4)]
    extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [param: In]
        set;
    }

    [DispId(7)]
    extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [param: In]
        set;
    }

    [DispId(20)]
    extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        get;
    }

    [DispId(21)]
    extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        get;
    }

    /// <summary>
    /// IsHiddenFromTree closes the explicit helper block. Like the other state flags here, it is
    /// read-only on both routes.
    /// </summary>
    [DispId(22)]
    extern bool IAQWAObjectCommonHelper.IsHiddenFromTree {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        get;
    }
        /// <summary>
        /// PropertiesCount has a getter marked InternalCall with MethodCodeType.Runtime at DispId
        /// 56, so its value also comes from the COM object without any managed body.
        /// </summary>
        [DispId(56)]
        public virtual extern int PropertiesCount { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

}
