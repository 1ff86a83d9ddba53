/*
 * Declares the imported COM interface through which managed code reads and changes one
 * analysis-settings object held by native code. Scalar settings are exposed as properties.
 * Settings that take a step, RPM, id or index argument are exposed as get_/set_ method pairs.
 * Children, collections and helper objects come back as dispatch or typed interface pointers.
 * Nothing here holds state or logic: every member crosses to the native object through the
 * runtime-callable wrapper, so validation and side effects happen on the other side. Early-bound
 * calls use vtable slots taken from declaration order, while the DispId values record the
 * identifiers for IDispatch-based access.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.idlDSLibrary;
    
    
    /// <summary>
    ///The IDSAnalysisSettings interface.
    ///</summary>
    [ComImport()]
    [Guid("f1d47b0a-98cf-49ca-b54c-a676eec7b5f9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSAnalysisSettings {
        
        /// <summary>
        /// Because the interface is dual and imported, the runtime places its members in the vtable
        /// right after the seven IUnknown and IDispatch slots, in exactly this declaration order,
        /// with each accessor taking its own slot. Inserting, removing or reordering any member
        /// here shifts every later slot. Early-bound calls would then reach the wrong native
        /// method. No member sets PreserveSig, so a failing HRESULT from any call is thrown as an
        /// exception, not returned.
        /// </summary>
        [DispId(20)]
        object SolutionSettings {
            // The result is marshaled as an IDispatch pointer and typed as object. To use it, cast
            // it to a matching imported interface or call it late-bound. A null pointer returned
            // with a success code comes back as a null reference.
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// A read-write string that crosses as a BSTR in both directions. A null string is sent as
        /// a null BSTR, and a null BSTR returned by the getter arrives as null rather than as an
        /// empty string.
        /// </summary>
        [DispId(1)]
        string Name {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The [In] BSTR belongs to the marshaler, which allocates it for the call and frees it
            // afterwards. By COM rules the callee copies the text if it needs to keep it.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only: no setter is declared, so managed code that assigns this property fails to
        /// compile. Any change to the value has to come from the native side.
        /// </summary>
        [DispId(2)]
        int ID {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Exposed as a plain int, not as an enum. No managed type limits or names the values it
        /// can report.
        /// </summary>
        [DispId(3)]
        int Class {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The parent is handed back as an untyped dispatch object, like the other navigation
        /// members. Each read crosses into the native object again.
        /// </summary>
        [DispId(4)]
        object Parent {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Returned as IDispatch. Code that walks the children repeatedly can keep the returned
        /// reference instead of re-reading the property, since every read is a separate
        /// cross-boundary call.
        /// </summary>
        [DispId(5)]
        object Children {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// DispId 7 follows Parameters' 6 in numbering but is declared before it. DispIds do not
        /// have to track declaration order; only the order matters for early-bound calls.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Parameters and ParameterSet both come back as untyped dispatch objects. Nothing in this
        /// interface ties the two results together.
        /// </summary>
        [DispId(6)]
        object Parameters {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Read-only dispatch object. Its concrete interface is not named here, so callers must
        /// cast it or bind late.
        /// </summary>
        [DispId(8)]
        object ParameterSet {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Read-only collection getter. AddComment is the matching creation call, and both hand
        /// back IDispatch.
        /// </summary>
        [DispId(21)]
        object Comments {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and returns the new item as IDispatch. Any further setup has to be
        /// done through that returned object, because no member here accepts it back.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        
        /// <summary>
        /// The two flag arguments are declared as 32-bit ints, not as bool like the rest of the
        /// interface. They skip VARIANT_BOOL conversion, and the callee receives exactly the
        /// integers supplied. The solver target name goes across as an [In] BSTR, and both enums
        /// are passed as their integer values.
        /// </summary>
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InitializeObjectForTypes([In()] Melmedex.Common.Interop.DSObjectTypes.DSSimulationType eSimulationType, [In()] Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType ePhysicsType, [In()] [MarshalAs(UnmanagedType.BStr)] string bsSolverTargetName, [In()] int bIsRigidDynamic, [In()] int bIsMultiphysics);
        
        /// <summary>
        /// Read-only collection getter, paired with AddFigure, which creates entries. Both results
        /// are untyped dispatch objects.
        /// </summary>
        [DispId(23)]
        object Figures {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Same shape as AddComment: no arguments and an IDispatch result.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        
        /// <summary>
        /// Read-only collection getter, paired with AddImage, again typed only as IDispatch.
        /// </summary>
        [DispId(25)]
        object Images {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Returns the created item as IDispatch. Callers that need it later must keep this
        /// reference, because the interface offers no lookup by identity.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        
        /// <summary>
        /// A method rather than a property, so it is called with parentheses. The add-in object it
        /// returns is untyped, and a null pointer returned with success arrives as null.
        /// </summary>
        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetAnalysisSettingsAddIn();
        
        /// <summary>
        /// The id is an unsigned 32-bit value. A negative int from managed code needs an explicit
        /// cast and then arrives as a large number: unchecked((uint)-1) is 4294967295.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetEnvironmentId([In()] uint idEnv);
        
        /// <summary>
        /// The list goes across as a typed interface pointer rather than IDispatch. It is the same
        /// wrapper type that ResultSets returns. GetAffectedSteps, declared much later, returns a
        /// different collection interface, so setting and reading back do not use one type.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetAffectedSteps([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pList);
        
        /// <summary>
        /// An enum property marshaled as its underlying integer. C# lets any integer be cast to the
        /// enum type, so a value such as (DSYesNoPControlled)99 compiles and reaches the native
        /// object unchecked by this declaration.
        /// </summary>
        [DispId(3318)]
        Melmedex.Common.Interop.DSObjectTypes.DSYesNoPControlled SpinSoftening {
            [DispId(3318)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3318)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An unsigned count. The per-step members below take their own uint step number; whether
        /// numbering starts at zero or one is decided by the native object and is not stated here.
        /// </summary>
        [DispId(44)]
        uint NumberOfSteps {
            [DispId(44)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(44)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Min and Max are separate properties with DispIds 200 and 201. Each assignment is its own
        /// call, so there is no single operation that changes both ends of the range together.
        /// </summary>
        [DispId(200)]
        double HarmonicForcingFrequencyMin {
            [DispId(200)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(200)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Setting this does not pass HarmonicForcingFrequencyMin along. Any check that one bound
        /// lies below the other, if made at all, happens natively and shows up as an exception from
        /// the failed set.
        /// </summary>
        [DispId(201)]
        double HarmonicForcingFrequencyMax {
            [DispId(201)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(201)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A signed int, unlike the unsigned step counts elsewhere. A negative value can be sent,
        /// and nothing in this declaration rejects it.
        /// </summary>
        [DispId(202)]
        int HarmonicForcingFrequencyIntervals {
            [DispId(202)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(202)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Also a signed int with a get and a put. Zero and negative values pass through marshaling
        /// unchanged.
        /// </summary>
        [DispId(203)]
        int HarmonicForcingFrequencyClusterDensity {
            [DispId(203)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(203)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed read-write setting, marshaled as its integer value.
        /// </summary>
        [DispId(204)]
        Melmedex.Common.Interop.DSObjectTypes.DSHarmonicMethod HarmonicSolutionMethod {
            [DispId(204)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(204)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// With no MarshalAs attribute, bool crosses a COM interface as VARIANT_BOOL: true is sent
        /// as -1 and false as 0. On the way back, any nonzero value becomes true.
        /// </summary>
        [DispId(205)]
        bool HarmonicForcingFrequencyClustering {
            [DispId(205)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(205)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The enum type is specific to this setting and is declared in the DSObjectTypes
        /// namespace, not here.
        /// </summary>
        [DispId(207)]
        Melmedex.Common.Interop.DSObjectTypes.DSModalFrequencyRangeType HarmonicMSUPModalRangeType {
            [DispId(207)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(207)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// DispId 50 belongs to a lower block than its neighbours in the 200 range. Dispatch ids
        /// are not grouped by where a member sits in this declaration.
        /// </summary>
        [DispId(50)]
        int NumModesToFind {
            [DispId(50)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(50)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Min and max for this range are separate doubles with DispIds 208 and 209. NaN and
        /// infinity pass through marshaling unchanged, because doubles are copied bit for bit.
        /// </summary>
        [DispId(208)]
        double HarmonicMSUPModalFrequencyMin {
            [DispId(208)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(208)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Upper end of the pair begun by HarmonicMSUPModalFrequencyMin. Both are written
        /// independently, one call each.
        /// </summary>
        [DispId(209)]
        double HarmonicMSUPModalFrequencyMax {
            [DispId(209)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(209)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed storage option with both accessors sharing DispId 210.
        /// </summary>
        [DispId(210)]
        Melmedex.Common.Interop.DSObjectTypes.DSHarmonicMSUPStorage HarmonicMSUPStorage {
            [DispId(210)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(210)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag sent as VARIANT_BOOL.
        /// </summary>
        [DispId(213)]
        bool HarmonicIncludeUserForcingFrequencySteps {
            [DispId(213)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(213)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Returned as a raw pointer the size of the platform word (SysInt), so the marshaler does
        /// not look at what it points to. The element type, the count, the lifetime and who frees
        /// it are not expressed here. HarmonicUserForcingFrequencySteps2 offers a typed collection
        /// interface instead.
        /// </summary>
        [DispId(214)]
        IntPtr HarmonicUserForcingFrequencySteps {
            [DispId(214)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.SysInt)]
            get;
        }
        
        /// <summary>
        /// This has a property setter and also a separate setHasMultipleRpms method without a
        /// DispId, declared further down. They occupy different vtable slots, and this interface
        /// does not say whether they behave alike.
        /// </summary>
        [DispId(215)]
        bool HasMultipleRpms {
            [DispId(215)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(215)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An unsigned count with a get and a put. setNumberOfRpms, declared later, is a second way
        /// to write it through its own slot.
        /// </summary>
        [DispId(216)]
        uint NumberOfRpms {
            [DispId(216)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(216)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// C# cannot declare a named property that takes an argument, so this indexed property
        /// appears as two methods sharing DispId 224. Through IDispatch they are one property with
        /// a get and a put; early-bound callers call the methods directly.
        /// </summary>
        [DispId(224)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_RpmByRpm([In()] uint ulRpmNumber);
        
        /// <summary>
        /// The index comes first and the new value last, the order a dispatch property put uses for
        /// its arguments.
        /// </summary>
        [DispId(224)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_RpmByRpm([In()] uint ulRpmNumber, [In()] double newVal);
        
        /// <summary>
        /// Only a getter exists for DispId 225, so the spacing type per RPM cannot be written
        /// through this interface. RpmFrequencySpacingType, further down, can be set but takes no
        /// index.
        /// </summary>
        [DispId(225)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSFrequencySpacingType get_RpmFrequencySpacingTypeByRpm([In()] uint ulRpmNumber);
        
        /// <summary>
        /// Per-RPM lower frequency, read with an unsigned RPM index. It pairs with the setter under
        /// the same DispId, 226.
        /// </summary>
        [DispId(226)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_RpmFrequencyMinByRpm([In()] uint ulRpmNumber);
        
        /// <summary>
        /// Writes one RPM's value. Values for other indexes are untouched by this call as far as
        /// the signature shows, since only one index is passed.
        /// </summary>
        [DispId(226)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_RpmFrequencyMinByRpm([In()] uint ulRpmNumber, [In()] double newVal);
        
        /// <summary>
        /// Getter of the DispId 227 pair, using the same uint index as the other per-RPM accessors.
        /// </summary>
        [DispId(227)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_RpmFrequencyMaxByRpm([In()] uint ulRpmNumber);
        
        /// <summary>
        /// Index first, value second, as in the other set_...ByRpm methods.
        /// </summary>
        [DispId(227)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_RpmFrequencyMaxByRpm([In()] uint ulRpmNumber, [In()] double newVal);
        
        /// <summary>
        /// Returns a signed int per RPM index, matching the int type of the scalar
        /// HarmonicForcingFrequencyIntervals.
        /// </summary>
        [DispId(228)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_RpmFrequencyIntervalsByRpm([In()] uint ulRpmNumber);
        
        /// <summary>
        /// The value is a signed int, so negative counts can be sent, and nothing here rejects
        /// them.
        /// </summary>
        [DispId(228)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_RpmFrequencyIntervalsByRpm([In()] uint ulRpmNumber, [In()] int newVal);
        
        /// <summary>
        /// Getter half of DispId 229. The index type is uint, like the other per-RPM accessors.
        /// </summary>
        [DispId(229)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_RpmFrequencyClusterDensityByRpm([In()] uint ulRpmNumber);
        
        /// <summary>
        /// Writes the cluster density for one RPM index only.
        /// </summary>
        [DispId(229)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_RpmFrequencyClusterDensityByRpm([In()] uint ulRpmNumber, [In()] int newVal);
        
        /// <summary>
        /// DispId 2002 lies outside the blocks used by nearby members. The number is only an
        /// identifier and carries no order.
        /// </summary>
        [DispId(2002)]
        bool SymmetricFormulation {
            [DispId(2002)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(2002)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag sent as VARIANT_BOOL, where true crosses as -1.
        /// </summary>
        [DispId(51)]
        bool RangeSearch {
            [DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The lower end of a frequency pair, independent of MaxFrequency. Each is set with its own
        /// call.
        /// </summary>
        [DispId(52)]
        double MinFrequency {
            [DispId(52)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(52)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Set separately from MinFrequency. Any ordering rule between the two is not enforced by
        /// this declaration.
        /// </summary>
        [DispId(53)]
        double MaxFrequency {
            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A boolean option with DispId 60 on both accessors.
        /// </summary>
        [DispId(60)]
        bool DampedSolve {
            [DispId(60)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(60)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A boolean option. Reading it again after a set makes a new call to the native object and
        /// does not reuse a cached managed value.
        /// </summary>
        [DispId(61)]
        bool StoreComplexSolution {
            [DispId(61)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(61)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An unsigned count that can also be written. get_ResultSet, which follows, takes a signed
        /// int index instead.
        /// </summary>
        [DispId(74)]
        uint NumResultSets {
            [DispId(74)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(74)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The index here is a signed int, unlike the uint step and RPM indexes. The value crosses
        /// as a VARIANT (UnmanagedType.Struct), so it can be any VARIANT-compatible type: a boxed
        /// double, a string, or null for VT_EMPTY.
        /// </summary>
        [DispId(75)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_ResultSet([In()] int index);
        
        /// <summary>
        /// The object passed is turned into a VARIANT according to its runtime type. A boxed double
        /// becomes VT_R8 and a boxed int becomes VT_I4, and a type the native side does not expect
        /// is not caught here.
        /// </summary>
        [DispId(75)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ResultSet([In()] int index, [In()] [MarshalAs(UnmanagedType.Struct)] object newVal);
        
        /// <summary>
        /// Returns the same list wrapper interface that SetAffectedSteps accepts. It is marshaled
        /// as a typed interface, so no cast from object is needed.
        /// </summary>
        [DispId(76)]
        Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper ResultSets {
            [DispId(76)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// An enum-typed criterion, read and written under DispId 77.
        /// </summary>
        [DispId(77)]
        Melmedex.Common.Interop.DSObjectTypes.DSResultSetsType ResultSetsCriteria {
            [DispId(77)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(77)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Takes a plain double, while set_ResultSet takes a VARIANT. A value added here is read
        /// back through get_ResultSet as object and has to be unboxed or converted by the caller.
        /// </summary>
        [DispId(116)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddResultSet([In()] double resultSetValToAdd);
        
        /// <summary>
        /// An enum-typed solver choice sent as its integer value.
        /// </summary>
        [DispId(230)]
        Melmedex.Common.Interop.DSObjectTypes.DSSolverType SolverType {
            [DispId(230)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(230)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed option, despite the Use prefix that the bool members also carry.
        /// </summary>
        [DispId(231)]
        Melmedex.Common.Interop.DSObjectTypes.DSWeakSpringsType UseWeakSprings {
            [DispId(231)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(231)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed companion to UseWeakSprings, with its own DispId, 232.
        /// </summary>
        [DispId(232)]
        Melmedex.Common.Interop.DSObjectTypes.DSSpringsStiffnessType UseWeakSpringsStiffness {
            [DispId(232)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(232)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A double, written independently of UseWeakSpringsValue. The interface does not say which
        /// of the two applies at any time.
        /// </summary>
        [DispId(233)]
        double UseWeakSpringsFactor {
            [DispId(233)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(233)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Another double in the same group. NaN or infinity would be passed through unchanged by
        /// marshaling.
        /// </summary>
        [DispId(234)]
        double UseWeakSpringsValue {
            [DispId(234)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(234)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag crossing as VARIANT_BOOL.
        /// </summary>
        [DispId(235)]
        bool UseLargeDeformation {
            [DispId(235)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(235)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag crossing as VARIANT_BOOL.
        /// </summary>
        [DispId(236)]
        bool UseInertialRelief {
            [DispId(236)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(236)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed setting whose enum is declared in DSObjectTypes.
        /// </summary>
        [DispId(237)]
        Melmedex.Common.Interop.DSObjectTypes.DSMBDTimeIntegrationType MBDTimeIntegrationType {
            [DispId(237)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(237)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Typed with an MBD stabilization enum, distinct from the DSStabilizationType used by the
        /// per-step stabilization methods and the read-only Stabilization property.
        /// </summary>
        [DispId(238)]
        Melmedex.Common.Interop.DSObjectTypes.DSMBDStabilizationType UseStabilization {
            [DispId(238)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(238)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Alpha and Beta are separate doubles set one call at a time.
        /// </summary>
        [DispId(240)]
        double MBDStabilAlpha {
            [DispId(240)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(240)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Written independently of MBDStabilAlpha.
        /// </summary>
        [DispId(241)]
        double MBDStabilBeta {
            [DispId(241)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(241)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag sent as VARIANT_BOOL.
        /// </summary>
        [DispId(242)]
        bool IncludeResidualVector {
            [DispId(242)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(242)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Enum-typed, not bool, despite the Include prefix it shares with IncludeResidualVector.
        /// </summary>
        [DispId(243)]
        Melmedex.Common.Interop.DSObjectTypes.DSSolverCtrlsIncludeNegativeLoadMultiplier IncludeNegativeLoadMultiplier {
            [DispId(243)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(243)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Holds a single value on the native object, while the ...ByStep methods receive a step
        /// number on every call. Two callers setting this property in turn overwrite each other.
        /// </summary>
        [DispId(250)]
        uint CurrentStepNumber {
            [DispId(250)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(250)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A scalar end time with no step argument. GetStepEndTime and SetStepEndTime address
        /// individual steps by number.
        /// </summary>
        [DispId(251)]
        double EndTime {
            [DispId(251)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(251)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The scalar form of the setting. get_/set_UseAutoTimeSteppingByStep share DispId 1000 and
        /// take a step number.
        /// </summary>
        [DispId(252)]
        Melmedex.Common.Interop.DSObjectTypes.DSAutoTimeSteppingType UseAutoTimeStepping {
            [DispId(252)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(252)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Enum-typed. Its per-step counterparts use DispId 1001.
        /// </summary>
        [DispId(253)]
        Melmedex.Common.Interop.DSObjectTypes.DSTimeStepDefineByType TimeStepDefineby {
            [DispId(253)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(253)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The scalar flag; the per-step getter and setter share DispId 1002.
        /// </summary>
        [DispId(261)]
        bool CarryOverTimeStep {
            [DispId(261)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(261)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An unsigned count. A negative int needs a cast, which turns -1 into 4294967295.
        /// </summary>
        [DispId(254)]
        uint InitialSteps {
            [DispId(254)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(254)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Minimum and maximum step counts are separate uint properties. A rule that minimum must
        /// not exceed maximum, if there is one, lives natively and would surface as an exception
        /// from the set.
        /// </summary>
        [DispId(255)]
        uint MinimumSteps {
            [DispId(255)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(255)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Paired with MinimumSteps. Each is written independently.
        /// </summary>
        [DispId(256)]
        uint MaximumSteps {
            [DispId(256)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(256)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An unsigned count. A getter that returns, say, 3000000000 overflows int, and an
        /// unchecked cast gives -1294967296.
        /// </summary>
        [DispId(257)]
        uint NumberOfSubSteps {
            [DispId(257)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(257)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The time-step doubles below (initial, minimum, maximum and fixed) are separate calls,
        /// and nothing here keeps them consistent with each other.
        /// </summary>
        [DispId(258)]
        double InitialTimeStep {
            [DispId(258)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(258)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The lower time-step bound, written on its own.
        /// </summary>
        [DispId(259)]
        double MinimumTimeStep {
            [DispId(259)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(259)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The upper time-step bound, written on its own.
        /// </summary>
        [DispId(260)]
        double MaximumTimeStep {
            [DispId(260)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(260)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A single time-step value with DispId 262. Its per-step pair is get_/set_TimeStepByStep
        /// under DispId 1010.
        /// </summary>
        [DispId(262)]
        double TimeStep {
            [DispId(262)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(262)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Steps are added by end time rather than by number. GetStepNumberForTime can then find
        /// the number a given time belongs to.
        /// </summary>
        [DispId(280)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddStep([In()] double dEndTime);
        
        /// <summary>
        /// Removal is keyed by a time value, not a step number. A caller that holds only a step
        /// number has to turn it into a time first, for example with GetStepEndTime.
        /// </summary>
        [DispId(281)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveStep([In()] double dTime);
        
        /// <summary>
        /// Looks up by unsigned step number and returns a double. An index the native side rejects
        /// shows up as an exception from the failed HRESULT.
        /// </summary>
        [DispId(282)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetStepEndTime([In()] uint ulStepNumber);
        
        /// <summary>
        /// Takes the step number first and the new end time second.
        /// </summary>
        [DispId(283)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetStepEndTime([In()] uint ulStepNumber, [In()] double dEndTime);
        
        /// <summary>
        /// The reverse of GetStepEndTime: time in, unsigned step number out.
        /// </summary>
        [DispId(286)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint GetStepNumberForTime([In()] double dTime);
        
        /// <summary>
        /// Looks a setting up by a name string and returns it as a VARIANT. A misspelled name is
        /// not caught at compile time, as it would be with the typed ...ByStep accessors, and the
        /// result must be cast to its expected type.
        /// </summary>
        [DispId(3242)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetPropertyPerStep([In()] uint ulStepNumber, [In()] [MarshalAs(UnmanagedType.BStr)] string propName);
        
        /// <summary>
        /// The per-step creep setting shares DispId 371 with its setter, which is the usual
        /// propget/propput pairing.
        /// </summary>
        [DispId(371)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSCreep get_CreepByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Step number first, enum value second.
        /// </summary>
        [DispId(371)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_CreepByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSCreep newVal);
        
        /// <summary>
        /// Per-step ratio getter, under DispId 373.
        /// </summary>
        [DispId(373)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_CreepLimitRatioByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// The value parameter is named dVal here, not newVal as elsewhere. Only position matters
        /// to the call, so the name has no effect.
        /// </summary>
        [DispId(373)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_CreepLimitRatioByStep([In()] uint ulStepNumber, [In()] double dVal);
        
        /// <summary>
        /// Scalar heat tolerance setting. The per-step versions use DispIds 1032 to 1035, and their
        /// setters are declared much further down.
        /// </summary>
        [DispId(316)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType ConvergenceHeatTolerance {
            [DispId(316)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(316)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Scalar temperature tolerance. The per-step getters use DispIds 1036 to 1039, with their
        /// setters declared later.
        /// </summary>
        [DispId(320)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType ConvergenceTemperatureTolerance {
            [DispId(320)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(320)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Enum-typed mode, paired with the double RelativeAssemblyToleranceValue.
        /// </summary>
        [DispId(333)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType RelativeAssemblyTolerance {
            [DispId(333)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(333)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The numeric partner of RelativeAssemblyTolerance, set with a separate call.
        /// </summary>
        [DispId(334)]
        double RelativeAssemblyToleranceValue {
            [DispId(334)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(334)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Enum-typed mode, paired with EnergyAccuracyToleranceValue.
        /// </summary>
        [DispId(335)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType EnergyAccuracyTolerance {
            [DispId(335)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(335)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The numeric partner of EnergyAccuracyTolerance. Doubles pass through marshaling
        /// unchanged.
        /// </summary>
        [DispId(336)]
        double EnergyAccuracyToleranceValue {
            [DispId(336)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(336)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The scalar line-search setting. Its per-step pair shares DispId 1040.
        /// </summary>
        [DispId(332)]
        Melmedex.Common.Interop.DSObjectTypes.DSLineSearchType LineSearch {
            [DispId(332)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(332)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed formulation choice under DispId 70.
        /// </summary>
        [DispId(70)]
        Melmedex.Common.Interop.DSObjectTypes.DSNonlinearFormulationType NonLinearFormulation {
            [DispId(70)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(70)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A double with DispId 71.
        /// </summary>
        [DispId(71)]
        double ReformulationTolerance {
            [DispId(71)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(71)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Scalar output flag. get_CalculateStressByStep (DispId 1056) reads the per-step value,
        /// and no per-step setter is declared in this interface.
        /// </summary>
        [DispId(350)]
        bool CalculateStress {
            [DispId(350)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(350)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Scalar output flag whose per-step getter is DispId 1057, again without a per-step setter
        /// here.
        /// </summary>
        [DispId(351)]
        bool CalculateStrain {
            [DispId(351)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(351)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Scalar output flag. The per-step getter uses DispId 359, which is near this block rather
        /// than in the 1000 range.
        /// </summary>
        [DispId(352)]
        bool CalculateContact {
            [DispId(352)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(352)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Scalar output flag. The per-step getter is DispId 1059.
        /// </summary>
        [DispId(354)]
        bool CalculateThermalFlux {
            [DispId(354)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(354)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Enum-typed. Its per-step getter and setter share DispId 1062.
        /// </summary>
        [DispId(356)]
        Melmedex.Common.Interop.DSObjectTypes.DSTimePointsOptions CalculateResultsAtTimePoints {
            [DispId(356)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(356)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An unsigned count. The per-step accessors under DispId 1063 use the same spelling, which
        /// callers must repeat exactly.
        /// </summary>
        [DispId(357)]
        uint NumberOfEqaullySpacedResults {
            [DispId(357)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(357)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed damping selector with DispId 3533.
        /// </summary>
        [DispId(3533)]
        Melmedex.Common.Interop.DSObjectTypes.DSDampingType DampingDefineBy {
            [DispId(3533)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3533)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A double damping value. setDefaultDampingValue, declared later, is a separate call with
        /// no arguments.
        /// </summary>
        [DispId(30)]
        double ConstantDampingValue {
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A double under DispId 3405, written independently of the other damping values.
        /// </summary>
        [DispId(3405)]
        double ConstantStructuralDampingCoefficient {
            [DispId(3405)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3405)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed selector for the beta damping inputs that follow.
        /// </summary>
        [DispId(31)]
        Melmedex.Common.Interop.DSObjectTypes.DSBetaDampingType BetaDampingDefineBy {
            [DispId(31)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(31)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The beta damping doubles (frequency, measure, beta) are written one call each, and
        /// nothing here derives one from another.
        /// </summary>
        [DispId(32)]
        double BetaDampingFrequency {
            [DispId(32)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(32)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A double, written independently.
        /// </summary>
        [DispId(33)]
        double BetaDampingMeasure {
            [DispId(33)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(33)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A double, written independently.
        /// </summary>
        [DispId(34)]
        double BetaDampingBeta {
            [DispId(34)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(34)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A double under DispId 36.
        /// </summary>
        [DispId(36)]
        double AlphaDampingAlpha {
            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A directory string sent as a BSTR. ScratchSolverFilesDirectory and the read-only
        /// GUISolverFilesDirectory are separate members.
        /// </summary>
        [DispId(400)]
        string SolverFilesDirectory {
            [DispId(400)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(400)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Enum-typed, sent as its integer value.
        /// </summary>
        [DispId(401)]
        Melmedex.Common.Interop.DSObjectTypes.DSFutureIntentType FutureIntent {
            [DispId(401)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(401)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag crossing as VARIANT_BOOL.
        /// </summary>
        [DispId(402)]
        bool SaveANSYSDB {
            [DispId(402)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(402)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag crossing as VARIANT_BOOL.
        /// </summary>
        [DispId(403)]
        bool CleanupOptionalMELMEDEXFiles {
            [DispId(403)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(403)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An int setting. SolverUnitsControl, an enum, and SelectedSolverUnitSystem, another int,
        /// are separate members declared later.
        /// </summary>
        [DispId(431)]
        int SolverUnits {
            [DispId(431)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(431)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A file name string crossing as a BSTR. A null assignment is sent as a null BSTR.
        /// </summary>
        [DispId(433)]
        string ResultFileName {
            [DispId(433)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(433)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only and unsigned. Only a getter is declared.
        /// </summary>
        [DispId(432)]
        uint NonLinear {
            [DispId(432)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Returns a double with no arguments. As a method rather than a property, it takes its own
        /// single vtable slot.
        /// </summary>
        [DispId(284)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetAnalysisEndTime();
        
        /// <summary>
        /// A string setting crossing as a BSTR in both directions.
        /// </summary>
        [DispId(440)]
        string SolveHandler {
            [DispId(440)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(440)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// An indexed property keyed by an unsigned id, expressed as a get_/set_ pair under DispId
        /// 450.
        /// </summary>
        [DispId(450)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint get_FilterForId([In()] uint lDSId);
        
        /// <summary>
        /// Takes the id first and the filter value second, both unsigned.
        /// </summary>
        [DispId(450)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_FilterForId([In()] uint lDSId, [In()] uint lFilter);
        
        /// <summary>
        /// A read-only indexed property with two unsigned arguments, an id and a component index.
        /// No set_Label exists.
        /// </summary>
        [DispId(451)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Label([In()] uint lDSId, [In()] uint lComponent);
        
        /// <summary>
        /// Same two-argument shape as get_Label. The string comes back as a BSTR and is freed by
        /// the marshaler after conversion.
        /// </summary>
        [DispId(452)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_LegendPrefix([In()] uint lDSId, [In()] uint lComponent);
        
        /// <summary>
        /// Returns a typed collection of unsigned values. The ids it holds are the kind taken by
        /// get_FilterForId, get_Label and get_NumChartComponentsForId.
        /// </summary>
        [DispId(453)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl IdListForChart {
            [DispId(453)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// One unsigned result per id. It can bound the component argument passed to get_Label and
        /// get_LegendPrefix.
        /// </summary>
        [DispId(454)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint get_NumChartComponentsForId([In()] uint lDSId);
        
        /// <summary>
        /// The per-step getters from DispId 1000 on take one unsigned step number. Their setters
        /// are declared separately below and are matched by DispId, not by position.
        /// </summary>
        [DispId(1000)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSAutoTimeSteppingType get_UseAutoTimeSteppingByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step getter for DispId 1001. set_TimeStepDefinebyByStep shares the id.
        /// </summary>
        [DispId(1001)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSTimeStepDefineByType get_TimeStepDefinebyByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Returns VARIANT_BOOL converted to bool. Any nonzero native value reads as true.
        /// </summary>
        [DispId(1002)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_CarryOverTimeStepByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step unsigned getter with DispId 1003.
        /// </summary>
        [DispId(1003)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint get_InitialStepsByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step minimum count. Its setter shares DispId 1004.
        /// </summary>
        [DispId(1004)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint get_MinimumStepsByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step maximum count. Its setter shares DispId 1005.
        /// </summary>
        [DispId(1005)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint get_MaximumStepsByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step getter whose setter, set_NumberOfSubStepsByStep, is declared near the end of
        /// the interface.
        /// </summary>
        [DispId(1006)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint get_NumberOfSubStepsByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step double getter, DispId 1007.
        /// </summary>
        [DispId(1007)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_InitialTimeStepByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step double getter, DispId 1008.
        /// </summary>
        [DispId(1008)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_MinimumTimeStepByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step double getter, DispId 1009.
        /// </summary>
        [DispId(1009)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_MaximumTimeStepByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step getter whose setter, set_TimeStepByStep under DispId 1010, is declared near the
        /// end.
        /// </summary>
        [DispId(1010)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_TimeStepByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step flag. Its setter appears near the end, and a variant taking a physics type as
        /// well uses DispId 3519.
        /// </summary>
        [DispId(1011)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_UseTimeIntegrationByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// The force group has four per-step getters (mode, Value2, Value, MinRef) under DispIds
        /// 1012, 1013, 1014 and 1016. Id 1015 is not declared in this interface.
        /// </summary>
        [DispId(1012)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceForceToleranceByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// The Value2 getter for force tolerance, DispId 1013.
        /// </summary>
        [DispId(1013)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceForceToleranceValue2ByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// The Value getter for force tolerance, DispId 1014.
        /// </summary>
        [DispId(1014)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceForceToleranceValueByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// The MinRef getter for force tolerance, DispId 1016.
        /// </summary>
        [DispId(1016)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceForceToleranceMinRefByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// The moment group repeats the force pattern with ids 1017, 1018, 1019 and 1021.
        /// </summary>
        [DispId(1017)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceMomentToleranceByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value2 getter for moment tolerance.
        /// </summary>
        [DispId(1018)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceMomentToleranceValue2ByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value getter for moment tolerance.
        /// </summary>
        [DispId(1019)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceMomentToleranceValueByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// MinRef getter for moment tolerance.
        /// </summary>
        [DispId(1021)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceMomentToleranceMinRefByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// The displacement group uses ids 1022, 1023, 1025 and 1027. The gaps in numbering have no
        /// effect on calls.
        /// </summary>
        [DispId(1022)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceDisplacementToleranceByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value2 getter for displacement tolerance.
        /// </summary>
        [DispId(1023)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceDisplacementToleranceValue2ByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value getter for displacement tolerance, DispId 1025.
        /// </summary>
        [DispId(1025)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceDisplacementToleranceValueByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// MinRef getter for displacement tolerance, DispId 1027.
        /// </summary>
        [DispId(1027)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceDisplacementToleranceMinRefByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// The rotation group uses ids 1028 to 1031 without gaps.
        /// </summary>
        [DispId(1028)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceRotationToleranceByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value2 getter for rotation tolerance.
        /// </summary>
        [DispId(1029)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceRotationToleranceValue2ByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value getter for rotation tolerance.
        /// </summary>
        [DispId(1030)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceRotationToleranceValueByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// MinRef getter for rotation tolerance.
        /// </summary>
        [DispId(1031)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceRotationToleranceMinRefByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// The heat group's per-step getters. Their setters sit near the end of the interface,
        /// after GetAffectedSteps.
        /// </summary>
        [DispId(1032)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceHeatToleranceByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value2 getter for heat tolerance.
        /// </summary>
        [DispId(1033)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceHeatToleranceValue2ByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value getter for heat tolerance.
        /// </summary>
        [DispId(1034)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceHeatToleranceValueByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// MinRef getter for heat tolerance.
        /// </summary>
        [DispId(1035)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceHeatToleranceMinRefByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// The temperature group's per-step getters, ids 1036 to 1039. A further value-option
        /// accessor uses DispId 3534.
        /// </summary>
        [DispId(1036)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceTemperatureToleranceByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value2 getter for temperature tolerance.
        /// </summary>
        [DispId(1037)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceTemperatureToleranceValue2ByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value getter for temperature tolerance.
        /// </summary>
        [DispId(1038)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceTemperatureToleranceValueByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// MinRef getter for temperature tolerance.
        /// </summary>
        [DispId(1039)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceTemperatureToleranceMinRefByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step mode for relative assembly tolerance. No per-step setter is declared in this
        /// interface.
        /// </summary>
        [DispId(1052)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_RelativeAssemblyToleranceByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step numeric value, read-only here.
        /// </summary>
        [DispId(1053)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_RelativeAssemblyToleranceValueByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step energy accuracy mode, read-only here.
        /// </summary>
        [DispId(1054)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_EnergyAccuracyToleranceByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step energy accuracy value, read-only here.
        /// </summary>
        [DispId(1055)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_EnergyAccuracyToleranceValueByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step read of the stress output flag, with no matching setter.
        /// </summary>
        [DispId(1056)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_CalculateStressByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step read of the strain output flag, with no matching setter.
        /// </summary>
        [DispId(1057)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_CalculateStrainByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// DispId 1059. Id 1058 is not declared in this interface.
        /// </summary>
        [DispId(1059)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_CalculateThermalFluxByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step enum getter. Its setter under DispId 1062 is declared among the setters below.
        /// </summary>
        [DispId(1062)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSTimePointsOptions get_CalculateResultsAtTimePointsByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step unsigned count, readable and writable through DispId 1063.
        /// </summary>
        [DispId(1063)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint get_NumberOfEqaullySpacedResultsByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Declared after the 1063 getter although its id is 1040. Position, not id, fixes the
        /// vtable slot.
        /// </summary>
        [DispId(1040)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSLineSearchType get_LineSearchByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// The per-step setters start here. Each takes the step number first and the value second,
        /// and reuses its getter's DispId.
        /// </summary>
        [DispId(1000)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_UseAutoTimeSteppingByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSAutoTimeSteppingType newVal);
        
        /// <summary>
        /// Pairs with get_TimeStepDefinebyByStep under DispId 1001.
        /// </summary>
        [DispId(1001)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_TimeStepDefinebyByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSTimeStepDefineByType newVal);
        
        /// <summary>
        /// Sends the flag as VARIANT_BOOL, with true as -1.
        /// </summary>
        [DispId(1002)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_CarryOverTimeStepByStep([In()] uint ulStepNumber, [In()] bool newVal);
        
        /// <summary>
        /// Unsigned value for one step. Other steps are addressed by their own calls.
        /// </summary>
        [DispId(1003)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_InitialStepsByStep([In()] uint ulStepNumber, [In()] uint newVal);
        
        /// <summary>
        /// Per-step minimum. Nothing here relates it to the per-step maximum.
        /// </summary>
        [DispId(1004)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_MinimumStepsByStep([In()] uint ulStepNumber, [In()] uint newVal);
        
        /// <summary>
        /// Per-step maximum, written independently.
        /// </summary>
        [DispId(1005)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_MaximumStepsByStep([In()] uint ulStepNumber, [In()] uint newVal);
        
        /// <summary>
        /// There is no set_...ByStep for DispId 1006 in this run; that setter is declared near the
        /// end of the interface.
        /// </summary>
        [DispId(1007)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_InitialTimeStepByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Per-step minimum time step.
        /// </summary>
        [DispId(1008)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_MinimumTimeStepByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Per-step maximum time step.
        /// </summary>
        [DispId(1009)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_MaximumTimeStepByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Setters for the force group, ids 1012 to 1016, matching the getters above.
        /// </summary>
        [DispId(1012)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceForceToleranceByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType newVal);
        
        /// <summary>
        /// Value2 setter for force tolerance.
        /// </summary>
        [DispId(1013)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceForceToleranceValue2ByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Value setter for force tolerance.
        /// </summary>
        [DispId(1014)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceForceToleranceValueByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// MinRef setter for force tolerance.
        /// </summary>
        [DispId(1016)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceForceToleranceMinRefByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Setters for the moment group, matching the getters above.
        /// </summary>
        [DispId(1017)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceMomentToleranceByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType newVal);
        
        /// <summary>
        /// Value2 setter for moment tolerance.
        /// </summary>
        [DispId(1018)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceMomentToleranceValue2ByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Value setter for moment tolerance.
        /// </summary>
        [DispId(1019)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceMomentToleranceValueByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// MinRef setter for moment tolerance.
        /// </summary>
        [DispId(1021)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceMomentToleranceMinRefByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Setters for the displacement group.
        /// </summary>
        [DispId(1022)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceDisplacementToleranceByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType newVal);
        
        /// <summary>
        /// Value2 setter for displacement tolerance.
        /// </summary>
        [DispId(1023)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceDisplacementToleranceValue2ByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Value setter for displacement tolerance.
        /// </summary>
        [DispId(1025)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceDisplacementToleranceValueByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// MinRef setter for displacement tolerance.
        /// </summary>
        [DispId(1027)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceDisplacementToleranceMinRefByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Setters for the rotation group. The heat and temperature setters are not in this run and
        /// appear later.
        /// </summary>
        [DispId(1028)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceRotationToleranceByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType newVal);
        
        /// <summary>
        /// Value2 setter for rotation tolerance.
        /// </summary>
        [DispId(1029)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceRotationToleranceValue2ByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Value setter for rotation tolerance.
        /// </summary>
        [DispId(1030)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceRotationToleranceValueByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// MinRef setter for rotation tolerance.
        /// </summary>
        [DispId(1031)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceRotationToleranceMinRefByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Pairs with get_LineSearchByStep under DispId 1040.
        /// </summary>
        [DispId(1040)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_LineSearchByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSLineSearchType newVal);
        
        /// <summary>
        /// The stabilization setters (ids 1070 to 1075) come before their getters, which are
        /// declared after the restart members. Pairing is by DispId alone.
        /// </summary>
        [DispId(1070)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_StabilizationByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSStabilizationType newVal);
        
        /// <summary>
        /// Per-step method enum, DispId 1071.
        /// </summary>
        [DispId(1071)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_StabilizationMethodByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSStabilizationMethod newVal);
        
        /// <summary>
        /// Per-step double, DispId 1072.
        /// </summary>
        [DispId(1072)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_StabilizationEnergyDissipationRatioByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Per-step double, DispId 1073.
        /// </summary>
        [DispId(1073)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_StabilizationDampingFactorByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Per-step enum, DispId 1074.
        /// </summary>
        [DispId(1074)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_StabilizationFirstSubstepOptionByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSStabilizationFirstSubstepOption newVal);
        
        /// <summary>
        /// Per-step double, DispId 1075.
        /// </summary>
        [DispId(1075)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_StabilizationForceLimitByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Setter for DispId 1062, taking the time-points enum.
        /// </summary>
        [DispId(1062)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_CalculateResultsAtTimePointsByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSTimePointsOptions newVal);
        
        /// <summary>
        /// Setter for DispId 1063. The count is unsigned, so negatives need a cast.
        /// </summary>
        [DispId(1063)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_NumberOfEqaullySpacedResultsByStep([In()] uint ulStepNumber, [In()] uint newVal);
        
        /// <summary>
        /// The voltage group: per-step getters 1100 to 1103, scalar properties 1104 to 1108, and
        /// setters declared near the end.
        /// </summary>
        [DispId(1100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceVoltageToleranceByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value2 per-step getter for voltage tolerance.
        /// </summary>
        [DispId(1101)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceVoltageToleranceValue2ByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value per-step getter for voltage tolerance.
        /// </summary>
        [DispId(1102)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceVoltageToleranceValueByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// MinRef per-step getter for voltage tolerance.
        /// </summary>
        [DispId(1103)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceVoltageToleranceMinRefByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// The scalar voltage tolerance mode. Its id, 1104, differs from the per-step getter's
        /// 1100.
        /// </summary>
        [DispId(1104)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType ConvergenceVoltageTolerance {
            [DispId(1104)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1104)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// DispId 1108 is the highest in the scalar group but is declared second, before the ids
        /// 1105 to 1107 that follow.
        /// </summary>
        [DispId(1108)]
        double ConvergenceVoltageToleranceValue2 {
            [DispId(1108)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1108)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The scalar numeric value, DispId 1105.
        /// </summary>
        [DispId(1105)]
        double ConvergenceVoltageToleranceValue {
            [DispId(1105)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1105)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A norm-type enum with no per-step counterpart in this interface.
        /// </summary>
        [DispId(1106)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceNormType ConvergenceVoltageToleranceNormType {
            [DispId(1106)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1106)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Scalar MinRef, DispId 1107.
        /// </summary>
        [DispId(1107)]
        double ConvergenceVoltageToleranceMinRef {
            [DispId(1107)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1107)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The current group's per-step getters, ids 1110 to 1113. Their setters are declared near
        /// the end and no scalar properties exist.
        /// </summary>
        [DispId(1110)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceCurrentToleranceByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value2 getter for current tolerance.
        /// </summary>
        [DispId(1111)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceCurrentToleranceValue2ByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value getter for current tolerance.
        /// </summary>
        [DispId(1112)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceCurrentToleranceValueByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// MinRef getter for current tolerance.
        /// </summary>
        [DispId(1113)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceCurrentToleranceMinRefByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Read-only dispatch object. Callers cast it or bind late to reach its members.
        /// </summary>
        [DispId(1119)]
        object FileManagementSettings {
            [DispId(1119)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Per-step getters of the group with the odd name EmagCSG, ids 1123 to 1126. Setters
        /// appear near the end.
        /// </summary>
        [DispId(1123)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceEmagCSGToleranceByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value2 getter for this group.
        /// </summary>
        [DispId(1124)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceEmagCSGToleranceValue2ByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value getter for this group.
        /// </summary>
        [DispId(1125)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceEmagCSGToleranceValueByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// MinRef getter for this group.
        /// </summary>
        [DispId(1126)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceEmagCSGToleranceMinRefByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step getters of the EmagAMPS group, ids 1127 to 1130. Setters appear near the end.
        /// </summary>
        [DispId(1127)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceEmagAMPSToleranceByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value2 getter for this group.
        /// </summary>
        [DispId(1128)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceEmagAMPSToleranceValue2ByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value getter for this group.
        /// </summary>
        [DispId(1129)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceEmagAMPSToleranceValueByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// MinRef getter for this group.
        /// </summary>
        [DispId(1130)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceEmagAMPSToleranceMinRefByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step read of the enum also exposed as the scalar NodalForces (DispId 366). No
        /// per-step setter is declared.
        /// </summary>
        [DispId(1064)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSAnalysisSettingsOutputCtrlsNodalForcesType get_NodalForcesByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// An unsigned count with a get and a put.
        /// </summary>
        [DispId(504)]
        uint ModalNumberofPoints {
            [DispId(504)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(504)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// No DispId is declared, so the member is identified only by its vtable slot from this
        /// position. The bool crosses as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateChartData([In()] bool vbUpdate);
        
        /// <summary>
        /// Takes no arguments and returns nothing. Its whole effect is on the native object.
        /// </summary>
        [DispId(1137)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MigrateToNewSolvers();
        
        /// <summary>
        /// No DispId. Returns VARIANT_BOOL converted to bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsProxy();
        
        /// <summary>
        /// A double with DispId 1141. The radiosity settings that follow are independent
        /// properties.
        /// </summary>
        [DispId(1141)]
        double RadiosityFluxConvergence {
            [DispId(1141)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1141)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A signed int. Zero or negative values pass through marshaling unchanged.
        /// </summary>
        [DispId(1142)]
        int RadiositySolverMaxIteration {
            [DispId(1142)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1142)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A double with its own get and put.
        /// </summary>
        [DispId(1143)]
        double RadiositySolverTolerance {
            [DispId(1143)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1143)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A double with its own get and put.
        /// </summary>
        [DispId(1144)]
        double RadiositySolverRelaxation {
            [DispId(1144)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1144)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A signed int. Nothing here bounds its value.
        /// </summary>
        [DispId(1145)]
        int RadiosityFFHemicubeResolution {
            [DispId(1145)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1145)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An int, not a bool, so any integer can be sent.
        /// </summary>
        [DispId(1147)]
        int RadiosityFF2DViewHidden {
            [DispId(1147)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1147)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A signed int count.
        /// </summary>
        [DispId(1148)]
        int RadiosityFF2DNumberZones {
            [DispId(1148)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1148)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag with DispId 3200.
        /// </summary>
        [DispId(3200)]
        bool KeepModalResults {
            [DispId(3200)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3200)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A scalar flag. The per-step getter get_CalculateVelocityByStep uses DispId 1066.
        /// </summary>
        [DispId(1157)]
        bool CalculateVelocity {
            [DispId(1157)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1157)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A scalar flag. The per-step getter uses DispId 1067.
        /// </summary>
        [DispId(2001)]
        bool CalculateEnergy {
            [DispId(2001)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(2001)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A scalar flag. CalculateVelocityAndAcceleration, declared later, is a separate property
        /// under DispId 369.
        /// </summary>
        [DispId(1158)]
        bool CalculateAcceleration {
            [DispId(1158)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1158)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed control, distinct from the int SolverUnits and SelectedSolverUnitSystem.
        /// </summary>
        [DispId(404)]
        Melmedex.Common.Interop.DSObjectTypes.DSAnalysisSettingsSolverUnitsControlType SolverUnitsControl {
            [DispId(404)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(404)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A signed int selection, with DispId 405.
        /// </summary>
        [DispId(405)]
        int SelectedSolverUnitSystem {
            [DispId(405)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(405)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A signed int count under DispId 1159.
        /// </summary>
        [DispId(1159)]
        int CyclicSectorsNumber {
            [DispId(1159)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1159)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An int, not a bool, so it accepts any integer.
        /// </summary>
        [DispId(1160)]
        int CyclicActivation {
            [DispId(1160)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1160)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed mode for the harmonic-index range whose min, max and step follow.
        /// </summary>
        [DispId(1161)]
        Melmedex.Common.Interop.DSObjectTypes.DSCyclicHarmIndexType CyclicHarmIndex {
            [DispId(1161)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1161)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Min, Max and Step are separate ints, each written with its own call.
        /// </summary>
        [DispId(1162)]
        int CyclicHarmIndexMin {
            [DispId(1162)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1162)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Written independently of CyclicHarmIndexMin.
        /// </summary>
        [DispId(1163)]
        int CyclicHarmIndexMax {
            [DispId(1163)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1163)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A signed int, so a negative step can be sent without error from marshaling.
        /// </summary>
        [DispId(1164)]
        int CyclicHarmIndexStep {
            [DispId(1164)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1164)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A directory string crossing as a BSTR.
        /// </summary>
        [DispId(470)]
        string ScratchSolverFilesDirectory {
            [DispId(470)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(470)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only string. No setter is declared, so code that assigns it does not compile.
        /// </summary>
        [DispId(2000)]
        string GUISolverFilesDirectory {
            [DispId(2000)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The per-step getter for CalculateContact, DispId 359.
        /// </summary>
        [DispId(359)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_CalculateContactByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Returns a BSTR converted to a managed string. A null BSTR comes back as null.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSolverTargetName();
        
        /// <summary>
        /// Uses the same DSRestartType enum as TopoOptRestartType, with a different DispId, 1166
        /// against 3431.
        /// </summary>
        [DispId(1166)]
        Melmedex.Common.Interop.DSObjectTypes.DSRestartType RestartType {
            [DispId(1166)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1166)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only double. No setter is declared.
        /// </summary>
        [DispId(1169)]
        double RestartAtTime {
            [DispId(1169)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The result comes back through a ref parameter, not a return value, so the caller passes
        /// an initialized bool variable. The value it held beforehand is also sent in, because ref
        /// marshals both ways.
        /// </summary>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetHasValidRestartFiles(ref bool vbHasValidRestartFiles);
        
        /// <summary>
        /// Same ref-out shape as GetHasValidRestartFiles, here for an int. C# requires the variable
        /// to be assigned before the call.
        /// </summary>
        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetNumberOfRestartDataPoints(ref int pVal);
        
        /// <summary>
        /// Four results return through ref parameters. pFileName is a BSTR sent in and back: the
        /// marshaler passes the caller's string, then converts and frees the one returned. The
        /// index is by value, so the missing [In] changes nothing.
        /// </summary>
        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetRestartDataPointsInfoByIndex(int index, ref int stepNum, ref int subStepNum, ref double time, [MarshalAs(UnmanagedType.BStr)] ref string pFileName);
        
        /// <summary>
        /// An unsigned value. ForceSetRestartItemSelection, declared near the end without a DispId,
        /// is a second way to write it.
        /// </summary>
        [DispId(58)]
        uint RestartItemSelection {
            [DispId(58)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(58)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Takes a signed index and a time together in one call.
        /// </summary>
        [DispId(1176)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetActiveRestartPoint([In()] int index, [In()] double time);
        
        /// <summary>
        /// A read-write double.
        /// </summary>
        [DispId(1177)]
        double MaxRestartTimeForAuto {
            [DispId(1177)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1177)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write double under DispId 1179.
        /// </summary>
        [DispId(1179)]
        double EndStepTimeForRestart {
            [DispId(1179)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1179)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An unsigned argument and no result.
        /// </summary>
        [DispId(3243)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateMaxRestartTimeOnAMStepChanges([In()] uint newVal);
        
        /// <summary>
        /// The doubles go by reference, so the marshaler passes their address to native code. A
        /// caller with several values passes the first element of a contiguous array by ref, and
        /// num states how many. The [In] attribute keeps the data from being copied back.
        /// </summary>
        [DispId(1175)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeleteRestartPoints([In()] int num, [In()] ref double pVals);
        
        /// <summary>
        /// The stabilization getters pair by DispId with the setters declared earlier, ids 1070 to
        /// 1075.
        /// </summary>
        [DispId(1070)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSStabilizationType get_StabilizationByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Getter for DispId 1071.
        /// </summary>
        [DispId(1071)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSStabilizationMethod get_StabilizationMethodByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Getter for DispId 1072.
        /// </summary>
        [DispId(1072)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_StabilizationEnergyDissipationRatioByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Getter for DispId 1073.
        /// </summary>
        [DispId(1073)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_StabilizationDampingFactorByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Getter for DispId 1074.
        /// </summary>
        [DispId(1074)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSStabilizationFirstSubstepOption get_StabilizationFirstSubstepOptionByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Getter for DispId 1075.
        /// </summary>
        [DispId(1075)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_StabilizationForceLimitByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Takes a time, not a step number. The interface does not show how the time selects the
        /// steps involved.
        /// </summary>
        [DispId(1180)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CopyNextStepSettingsToCurrent([In()] double time);
        
        /// <summary>
        /// Takes an end time and returns nothing. Any change in step count can be read afterwards
        /// through NumberOfSteps.
        /// </summary>
        [DispId(1181)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SplitStepOnRestartPoint([In()] double dEndTime);
        
        /// <summary>
        /// These out parameters need no initial value, and each is assigned when the call succeeds.
        /// In this declaration the point and extents are single doubles, not arrays.
        /// </summary>
        [DispId(1182)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetEulerianBoxData(out double pPoint, out double pExtents, out int pDivisions, out bool pOnFlag);
        
        /// <summary>
        /// One bool argument, sent as VARIANT_BOOL.
        /// </summary>
        [DispId(1183)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InitializeCreepControls([In()] bool vbIsCreepOn);
        
        /// <summary>
        /// Takes an int named dispid. The DispId values on this interface's members are ints of the
        /// same kind, such as 251 on EndTime.
        /// </summary>
        [DispId(3000)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_UnitTypeByDispid([In()] int dispid);
        
        /// <summary>
        /// Same argument as get_UnitTypeByDispid, but returns a BSTR string.
        /// </summary>
        [DispId(3001)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In()] int dispid);
        
        /// <summary>
        /// Same int argument and BSTR result as get_UnitStringByDispid.
        /// </summary>
        [DispId(3002)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In()] int dispid);
        
        /// <summary>
        /// A read-write flag, DispId 503.
        /// </summary>
        [DispId(503)]
        bool CampbellDiagram {
            [DispId(503)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(503)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag, DispId 362.
        /// </summary>
        [DispId(362)]
        bool CalculateReactions {
            [DispId(362)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(362)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A separate property from CalculateVelocity and CalculateAcceleration, with its own id,
        /// 369.
        /// </summary>
        [DispId(369)]
        bool CalculateVelocityAndAcceleration {
            [DispId(369)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(369)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag, DispId 500.
        /// </summary>
        [DispId(500)]
        bool CoriolisEffect {
            [DispId(500)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(500)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// No arguments and no result. It is identified by DispId 364 and its vtable position.
        /// </summary>
        [DispId(364)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void compProgControlledExpandResultSubtype();
        
        /// <summary>
        /// The per-step getter for GeneralMisc. No per-step setter is declared.
        /// </summary>
        [DispId(1065)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_GeneralMiscByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// The scalar form of the enum read per step by get_NodalForcesByStep.
        /// </summary>
        [DispId(366)]
        Melmedex.Common.Interop.DSObjectTypes.DSAnalysisSettingsOutputCtrlsNodalForcesType NodalForces {
            [DispId(366)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(366)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A scalar flag. GeneralMiscOption, an enum, is stored separately.
        /// </summary>
        [DispId(367)]
        bool GeneralMisc {
            [DispId(367)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(367)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed option with DispId 455.
        /// </summary>
        [DispId(455)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeneralMiscOption GeneralMiscOption {
            [DispId(455)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(455)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Tags are read and written by unsigned index through this pair, but added and removed by
        /// value through AddTag and RemoveTag.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In()] uint index);
        
        /// <summary>
        /// Index first, then the string as an [In] BSTR.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Adds by string value. The interface does not say whether duplicates are accepted.
        /// </summary>
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Removes by string value, not by index.
        /// </summary>
        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// A read-only indexed property taking a string, where most indexed members take a number.
        /// The result is VARIANT_BOOL converted to bool.
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// A read-only unsigned count. An index passed to get_Tag can be checked against it.
        /// </summary>
        [DispId(10002)]
        uint TagCount {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// A read-write flag, DispId 456.
        /// </summary>
        [DispId(456)]
        bool ExportLayerEndTemperature {
            [DispId(456)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(456)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag, DispId 457.
        /// </summary>
        [DispId(457)]
        bool ExportRecoaterInterference {
            [DispId(457)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(457)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Takes an unsigned crack id and an output-type enum, and returns an unsigned id.
        /// </summary>
        [DispId(1185)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint getCrackSolverId([In()] uint crackId, [In()] Melmedex.Common.Interop.DSObjectTypes.DSFractureOutputType eOutputType);
        
        /// <summary>
        /// A read-write flag, DispId 1186.
        /// </summary>
        [DispId(1186)]
        bool FractureSolverControls {
            [DispId(1186)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1186)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// No arguments. The value it produces can be read afterwards through ConstantDampingValue
        /// or the other damping properties.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setDefaultDampingValue();
        
        /// <summary>
        /// No DispId, so only its vtable position identifies it. It takes an unsigned step number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateNoOfSubStepsForMSUPTransient([In()] uint uiReferenceStepNo);
        
        /// <summary>
        /// An int, not a bool, so any integer can be sent.
        /// </summary>
        [DispId(1140)]
        int RadiositySolverActivation {
            [DispId(1140)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1140)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only here. TopoOptGenerateRestartPoints uses the same enum type but has a setter.
        /// </summary>
        [DispId(1170)]
        Melmedex.Common.Interop.DSObjectTypes.DSRestartControlsType RestartControls {
            [DispId(1170)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// A read-only enum with no setter.
        /// </summary>
        [DispId(1201)]
        Melmedex.Common.Interop.DSObjectTypes.DSMeshRestartControlsType MeshRestartControls {
            [DispId(1201)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// An enum-typed setting, DispId 3100.
        /// </summary>
        [DispId(3100)]
        Melmedex.Common.Interop.DSObjectTypes.DSNewtonRaphsonType NewtonRaphsonType {
            [DispId(3100)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3100)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// ModeReuse and ModeReuseOption use two different enum types and two DispIds, 506 and
        /// 3101, so setting one does not set the other through this interface.
        /// </summary>
        [DispId(506)]
        Melmedex.Common.Interop.DSObjectTypes.DSRotordynCtrlsModeReuse ModeReuse {
            [DispId(506)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(506)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The second mode-reuse setting, typed with its own enum.
        /// </summary>
        [DispId(3101)]
        Melmedex.Common.Interop.DSObjectTypes.DSSolverCtrlsModeReuse ModeReuseOption {
            [DispId(3101)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3101)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// No arguments and no result. Its effect can be read back through
        /// get_CarryOverTimeStepByStep.
        /// </summary>
        [DispId(1188)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResetFirstStepCarryOverTimeStep();
        
        /// <summary>
        /// A read-write flag, DispId 62.
        /// </summary>
        [DispId(62)]
        bool KeepPreStressLoadPattern {
            [DispId(62)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(62)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed setting, DispId 361.
        /// </summary>
        [DispId(361)]
        Melmedex.Common.Interop.DSObjectTypes.DSExpandResultFrom ExpandResultFrom {
            [DispId(361)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(361)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The scalar spacing type. RpmFrequencySpacingType and get_RpmFrequencySpacingTypeByRpm
        /// use the same enum under other ids.
        /// </summary>
        [DispId(211)]
        Melmedex.Common.Interop.DSObjectTypes.DSFrequencySpacingType FrequencySpacingType {
            [DispId(211)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(211)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write double, DispId 212.
        /// </summary>
        [DispId(212)]
        double CentralFrequency {
            [DispId(212)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(212)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-only enum. No setter is declared.
        /// </summary>
        [DispId(368)]
        Melmedex.Common.Interop.DSObjectTypes.DSCalculateParticipationFactorResult CalculateParticipationFactorResult {
            [DispId(368)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// A flag that opens the NonlinearAdaptivity settings group, each member of which is a
        /// separate property.
        /// </summary>
        [DispId(3300)]
        bool NonlinearAdaptivityHasMeshCriteria {
            [DispId(3300)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3300)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A double, written independently.
        /// </summary>
        [DispId(3303)]
        double NonlinearAdaptivityEdgeSplitAngle {
            [DispId(3303)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3303)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A double. A second value of the same kind is held by
        /// NonlinearAdaptivityGlobalSizeRatioVal2.
        /// </summary>
        [DispId(3304)]
        double NonlinearAdaptivityGlobalSizeRatio {
            [DispId(3304)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3304)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An unsigned count. NonlinearAdaptivityNumSculptedLayersVal2 holds a second one.
        /// </summary>
        [DispId(3305)]
        uint NonlinearAdaptivityNumSculptedLayers {
            [DispId(3305)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3305)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A double under DispId 3313.
        /// </summary>
        [DispId(3313)]
        double NonlinearAdaptivityLocalSizeRatio {
            [DispId(3313)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3313)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed gradient setting.
        /// </summary>
        [DispId(3316)]
        Melmedex.Common.Interop.DSObjectTypes.DSNonlinearAdaptivityControlsRemeshingGradientType NonlinearAdaptivityRemeshingGradient {
            [DispId(3316)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3316)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A double under DispId 3315.
        /// </summary>
        [DispId(3315)]
        double NonlinearAdaptivityBoundaryAngle {
            [DispId(3315)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3315)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Two index arguments: the control enum comes first, then the unsigned step number. The
        /// result is always a double, whatever the control.
        /// </summary>
        [DispId(3317)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_NonlinearAdaptivityControlsByStep([In()] Melmedex.Common.Interop.DSObjectTypes.DSNonlinearAdaptivityControl eNLADCtrl, [In()] uint ulStepNumber);
        
        /// <summary>
        /// The control, then the step, then the value. The same DispId, 3317, is shared with the
        /// getter.
        /// </summary>
        [DispId(3317)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_NonlinearAdaptivityControlsByStep([In()] Melmedex.Common.Interop.DSObjectTypes.DSNonlinearAdaptivityControl eNLADCtrl, [In()] uint ulStepNumber, [In()] double dVal);
        
        /// <summary>
        /// A read-only enum.
        /// </summary>
        [DispId(1190)]
        Melmedex.Common.Interop.DSObjectTypes.DSCombineResultFilesType CombineDistResultFiles {
            [DispId(1190)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// A read-only enum whose type is not prefixed with DS, unlike most here.
        /// </summary>
        [DispId(1122)]
        Melmedex.Common.Interop.DSObjectTypes.SpectrumType SpectrumType {
            [DispId(1122)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// A read-only enum.
        /// </summary>
        [DispId(1121)]
        Melmedex.Common.Interop.DSObjectTypes.ModesCombinationType ModesCombinationType {
            [DispId(1121)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// A read-only scalar. Per-step values go through get_/set_StabilizationByStep, which use
        /// the same enum type.
        /// </summary>
        [DispId(380)]
        Melmedex.Common.Interop.DSObjectTypes.DSStabilizationType Stabilization {
            [DispId(380)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// A read-write flag, DispId 1191.
        /// </summary>
        [DispId(1191)]
        bool CalculateMaterialForce {
            [DispId(1191)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1191)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag, DispId 1192.
        /// </summary>
        [DispId(1192)]
        bool CalculateTStress {
            [DispId(1192)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1192)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// No arguments and no result, DispId 1193.
        /// </summary>
        [DispId(1193)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void updateCrackSettingsAfterResume();
        
        /// <summary>
        /// A read-write flag, DispId 1194.
        /// </summary>
        [DispId(1194)]
        bool CalculateSIFS {
            [DispId(1194)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1194)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag, DispId 1195.
        /// </summary>
        [DispId(1195)]
        bool CalculateJIntegral {
            [DispId(1195)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1195)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag, DispId 1196.
        /// </summary>
        [DispId(1196)]
        bool CalculateCStarIntegral {
            [DispId(1196)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1196)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An unsigned count. Negative ints need a cast.
        /// </summary>
        [DispId(3400)]
        uint MaxNumIntermediateResFiles {
            [DispId(3400)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3400)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An unsigned iteration limit. Zero is representable and is not rejected by this
        /// declaration.
        /// </summary>
        [DispId(3401)]
        uint MaxNumIterations {
            [DispId(3401)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3401)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write double.
        /// </summary>
        [DispId(3402)]
        double MinNormalizedDensity {
            [DispId(3402)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3402)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A double under DispId 3403.
        /// </summary>
        [DispId(3403)]
        double ConvergenceAccuracyPercent {
            [DispId(3403)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3403)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The scalar identifier string. Per-step access goes through two separate methods with
        /// their own DispIds.
        /// </summary>
        [DispId(264)]
        string LoadCaseIdentifier {
            [DispId(264)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(264)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Ordinary methods with distinct DispIds, 290 and 291, unlike the get_/set_ pairs that
        /// share one id. Dispatch callers see two methods, not one indexed property.
        /// </summary>
        [DispId(290)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLoadCaseIdentifierAtStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Step number first, then the string as an [In] BSTR.
        /// </summary>
        [DispId(291)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetLoadCaseIdentifierAtStep([In()] uint ulStepNumber, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// An enum-typed setting, DispId 3420.
        /// </summary>
        [DispId(3420)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoNonLinearContact NonLinearContact {
            [DispId(3420)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3420)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A bool paired by name with NonLinearContact, but stored under its own id, 3421.
        /// </summary>
        [DispId(3421)]
        bool NonLinearContactSelection {
            [DispId(3421)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3421)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An unsigned iteration limit.
        /// </summary>
        [DispId(3422)]
        uint MaxOuterIterations {
            [DispId(3422)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3422)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A double under DispId 3423.
        /// </summary>
        [DispId(3423)]
        double OuterConvergenceTolerance {
            [DispId(3423)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3423)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed log option.
        /// </summary>
        [DispId(3424)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoOptimizationOutputLog OptimizationOutputLog {
            [DispId(3424)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3424)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Shares the DSRestartType enum with RestartType but is a separate setting under DispId
        /// 3431.
        /// </summary>
        [DispId(3431)]
        Melmedex.Common.Interop.DSObjectTypes.DSRestartType TopoOptRestartType {
            [DispId(3431)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3431)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Uses DSRestartControlsType, the enum of the read-only RestartControls, but can be
        /// written here.
        /// </summary>
        [DispId(3432)]
        Melmedex.Common.Interop.DSObjectTypes.DSRestartControlsType TopoOptGenerateRestartPoints {
            [DispId(3432)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3432)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An unsigned value, DispId 3433.
        /// </summary>
        [DispId(3433)]
        uint TopoOptFrequencyRestartsPoints {
            [DispId(3433)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3433)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An unsigned value, read and written under DispId 3434.
        /// </summary>
        [DispId(3434)]
        uint TopoOptCurrentRestartPoint {
            [DispId(3434)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3434)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed setting, DispId 520.
        /// </summary>
        [DispId(520)]
        Melmedex.Common.Interop.DSObjectTypes.DSScatteredFieldFormulation ScatteredFieldFormulation {
            [DispId(520)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(520)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed setting, DispId 521.
        /// </summary>
        [DispId(521)]
        Melmedex.Common.Interop.DSObjectTypes.DSScatteringOutPutType ScatteringOutPutType {
            [DispId(521)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(521)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed setting, DispId 522.
        /// </summary>
        [DispId(522)]
        Melmedex.Common.Interop.DSObjectTypes.DSEquivalentSourceSurface EquivalentSourceSurface {
            [DispId(522)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(522)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A second unsigned value alongside NonlinearAdaptivityNumSculptedLayers, each with its
        /// own DispId.
        /// </summary>
        [DispId(3308)]
        uint NonlinearAdaptivityNumSculptedLayersVal2 {
            [DispId(3308)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3308)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A second double alongside NonlinearAdaptivityGlobalSizeRatio, written independently.
        /// </summary>
        [DispId(3309)]
        double NonlinearAdaptivityGlobalSizeRatioVal2 {
            [DispId(3309)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3309)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A double, DispId 3311. Its Val2 partner is 3312.
        /// </summary>
        [DispId(3311)]
        double NonlinearAdaptivityRemeshingTolerance {
            [DispId(3311)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3311)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Written independently of NonlinearAdaptivityRemeshingTolerance.
        /// </summary>
        [DispId(3312)]
        double NonlinearAdaptivityRemeshingToleranceVal2 {
            [DispId(3312)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3312)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed setting, DispId 3302.
        /// </summary>
        [DispId(3302)]
        Melmedex.Common.Interop.DSObjectTypes.DSNonlinearAdaptivityControlsRefinementAlgorithmType NonlinearAdaptivityRefinementAlgorithm {
            [DispId(3302)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3302)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write double.
        /// </summary>
        [DispId(3425)]
        double PowerLawStiff {
            [DispId(3425)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3425)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed setting, DispId 3426.
        /// </summary>
        [DispId(3426)]
        Melmedex.Common.Interop.DSObjectTypes.DSAnalysisSettingsContactSummary ContactSummary {
            [DispId(3426)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3426)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Type enum for the value in AMReferenceTemperatureValue. The two are set by separate
        /// calls.
        /// </summary>
        [DispId(3427)]
        Melmedex.Common.Interop.DSObjectTypes.DSAnalysisSettingsAMReferenceTemperatureType AMReferenceTemperatureType {
            [DispId(3427)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3427)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// DispId 3228 sits below its type's 3427. GetAMReferenceTemperatureValue, declared later
        /// under DispId 3524, is a separate method returning a double, and the interface does not
        /// say whether the two give the same number.
        /// </summary>
        [DispId(3228)]
        double AMReferenceTemperatureValue {
            [DispId(3228)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3228)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Type enum for AMRelaxationTemperatureValue.
        /// </summary>
        [DispId(3435)]
        Melmedex.Common.Interop.DSObjectTypes.DSAnalysisSettingsAMRelaxationTemperatureType AMRelaxationTemperatureType {
            [DispId(3435)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3435)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write double. GetAMRelaxationTemperatureValue is a separate getter method.
        /// </summary>
        [DispId(3436)]
        double AMRelaxationTemperatureValue {
            [DispId(3436)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3436)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// No arguments, returns a double. As a method it has its own slot and DispId, 3437.
        /// </summary>
        [DispId(3437)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetAMRelaxationTemperatureValue();
        
        /// <summary>
        /// Type enum for AMCooldownTimeValue.
        /// </summary>
        [DispId(3430)]
        Melmedex.Common.Interop.DSObjectTypes.DSAnalysisSettingsAMCooldownTimeType AMCooldownTimeType {
            [DispId(3430)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3430)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A double, DispId 3231.
        /// </summary>
        [DispId(3231)]
        double AMCooldownTimeValue {
            [DispId(3231)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3231)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A signed int, so negative values are representable.
        /// </summary>
        [DispId(3429)]
        int AMLayersToBuild {
            [DispId(3429)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3429)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The scalar enum. Per-step access goes through GetAMStepTypeAtStep and
        /// SetAMStepTypeAtStep.
        /// </summary>
        [DispId(3232)]
        Melmedex.Common.Interop.DSObjectTypes.DSAMProcessStepType AMStepType {
            [DispId(3232)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3232)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A signed int count.
        /// </summary>
        [DispId(3233)]
        int AMCooldownNumberOfSteps {
            [DispId(3233)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3233)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A signed int count.
        /// </summary>
        [DispId(3234)]
        int AMBuildNumberOfStepsToApplyHeat {
            [DispId(3234)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3234)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A signed int count.
        /// </summary>
        [DispId(3235)]
        int AMBuildNumberOfStepsBetweenHeating {
            [DispId(3235)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3235)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An ordinary method with DispId 3236, separate from its setter's 3237.
        /// </summary>
        [DispId(3236)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSAMProcessStepType GetAMStepTypeAtStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Step number first, then the enum value.
        /// </summary>
        [DispId(3237)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetAMStepTypeAtStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSAMProcessStepType newVal);
        
        /// <summary>
        /// Returns a signed int for an unsigned step number.
        /// </summary>
        [DispId(3238)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetAMRemovalIdAtStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Step number first, then the signed int.
        /// </summary>
        [DispId(3239)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetAMRemovalIdAtStep([In()] uint ulStepNumber, [In()] int newVal);
        
        /// <summary>
        /// Uses DSExclusionParticipantType, also used by RegionOfMinMemberSize and
        /// RegionOfAMOverhangConstraint, each under its own DispId.
        /// </summary>
        [DispId(3240)]
        Melmedex.Common.Interop.DSObjectTypes.DSExclusionParticipantType RegionOfManufacturingConstraint {
            [DispId(3240)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3240)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Same enum as RegionOfManufacturingConstraint, with a separate setting and id, 3241.
        /// </summary>
        [DispId(3241)]
        Melmedex.Common.Interop.DSObjectTypes.DSExclusionParticipantType RegionOfMinMemberSize {
            [DispId(3241)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3241)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag, DispId 56.
        /// </summary>
        [DispId(56)]
        bool EqvDampingFromModal {
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write double.
        /// </summary>
        [DispId(3406)]
        double MassFraction {
            [DispId(3406)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3406)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// No DispId, so only its vtable position identifies it. It is an alternative to the
        /// HasMultipleRpms setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setHasMultipleRpms(bool newVal);
        
        /// <summary>
        /// No DispId. An unsigned alternative to the NumberOfRpms setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setNumberOfRpms(uint newVal);
        
        /// <summary>
        /// Read-only as a property. Writes go through setCurrentRpmNumber or Put_CurrentRpmNumber.
        /// </summary>
        [DispId(217)]
        uint CurrentRpmNumber {
            [DispId(217)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// One of two writers for CurrentRpmNumber, with no DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setCurrentRpmNumber(uint newVal);
        
        /// <summary>
        /// The only declared difference from setCurrentRpmNumber is the explicit [In]. For a uint
        /// passed by value that is already the default, so both marshal the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Put_CurrentRpmNumber([In()] uint newVal);
        
        /// <summary>
        /// Read-only as a property. setRpm and Put_Rpm are the writers.
        /// </summary>
        [DispId(218)]
        double Rpm {
            [DispId(218)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// No DispId. The double is passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setRpm(double newVal);
        
        /// <summary>
        /// Marshaled the same way as setRpm, since [In] is the default for a double passed by
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Put_Rpm([In()] double newVal);
        
        /// <summary>
        /// A read-write enum. The per-RPM getter with the same enum cannot be written.
        /// </summary>
        [DispId(219)]
        Melmedex.Common.Interop.DSObjectTypes.DSFrequencySpacingType RpmFrequencySpacingType {
            [DispId(219)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(219)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-write through the property, unlike RpmFrequencyMax, which needs separate methods to
        /// write.
        /// </summary>
        [DispId(220)]
        double RpmFrequencyMin {
            [DispId(220)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(220)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only as a property. setRpmFrequencyMax and Put_RpmFrequencyMax are the writers.
        /// </summary>
        [DispId(221)]
        double RpmFrequencyMax {
            [DispId(221)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// No DispId. The double is sent by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setRpmFrequencyMax(double newVal);
        
        /// <summary>
        /// Same marshaling as setRpmFrequencyMax, since the added [In] is the default for a double
        /// passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Put_RpmFrequencyMax([In()] double newVal);
        
        /// <summary>
        /// Read-only as a property. setRpmFrequencyIntervals and Put_RpmFrequencyIntervals write
        /// it.
        /// </summary>
        [DispId(222)]
        int RpmFrequencyIntervals {
            [DispId(222)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// No DispId. A signed int, so negatives can be sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setRpmFrequencyIntervals(int newVal);
        
        /// <summary>
        /// Marshaled like setRpmFrequencyIntervals.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Put_RpmFrequencyIntervals([In()] int newVal);
        
        /// <summary>
        /// Read-write through the property, with DispId 223.
        /// </summary>
        [DispId(223)]
        int RpmFrequencyClusterDensity {
            [DispId(223)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(223)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only double. No writer is declared in this interface.
        /// </summary>
        [DispId(1500)]
        double RpmMinimumFrequencyMin {
            [DispId(1500)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Read-only double, DispId 1501.
        /// </summary>
        [DispId(1501)]
        double RpmMaximumFrequencyMax {
            [DispId(1501)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Read-only signed int, DispId 1502.
        /// </summary>
        [DispId(1502)]
        int RpmTotalFrequencyIntervals {
            [DispId(1502)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// A read-write flag, DispId 3407.
        /// </summary>
        [DispId(3407)]
        bool AcousticsIgnoreDamping {
            [DispId(3407)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3407)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write double.
        /// </summary>
        [DispId(3408)]
        double MoveLimit {
            [DispId(3408)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3408)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag, DispId 3438.
        /// </summary>
        [DispId(3438)]
        bool MSUPSkipExpansion {
            [DispId(3438)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3438)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag, DispId 3549.
        /// </summary>
        [DispId(3549)]
        bool OnDemandModeShapes {
            [DispId(3549)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3549)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Each per-step getter here has the odd DispId one above its scalar property: 3501 for
        /// CalculateCurrentDensity's 3500, and so on up to 3513 and 3512. No per-step setters are
        /// declared.
        /// </summary>
        [DispId(3501)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_CalculateCurrentDensityByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step getter, DispId 3503.
        /// </summary>
        [DispId(3503)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_CalculateBackStressByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step getter, DispId 3505.
        /// </summary>
        [DispId(3505)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_CalculateSurfaceStressByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step getter, DispId 3507.
        /// </summary>
        [DispId(3507)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_CalculateHeatGenerationRateByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step getter, DispId 3509.
        /// </summary>
        [DispId(3509)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_CalculateElectromagneticNodalForcesByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step getter, DispId 3511.
        /// </summary>
        [DispId(3511)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_CalculateElementContactDataByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Per-step getter, DispId 3513.
        /// </summary>
        [DispId(3513)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_CalculateElementNonlinearDataByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// The scalar property for DispId 3500. Its per-step reader is
        /// get_CalculateCurrentDensityByStep.
        /// </summary>
        [DispId(3500)]
        bool CalculateCurrentDensity {
            [DispId(3500)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3500)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The scalar for 3502.
        /// </summary>
        [DispId(3502)]
        bool CalculateBackStress {
            [DispId(3502)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3502)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The scalar for 3504.
        /// </summary>
        [DispId(3504)]
        bool CalculateSurfaceStress {
            [DispId(3504)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3504)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The scalar for 3506.
        /// </summary>
        [DispId(3506)]
        bool CalculateHeatGenerationRate {
            [DispId(3506)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3506)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The scalar for 3508.
        /// </summary>
        [DispId(3508)]
        bool CalculateElectromagneticNodalForces {
            [DispId(3508)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3508)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The scalar for 3510.
        /// </summary>
        [DispId(3510)]
        bool CalculateElementContactData {
            [DispId(3510)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3510)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The scalar for 3512.
        /// </summary>
        [DispId(3512)]
        bool CalculateElementNonlinearData {
            [DispId(3512)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3512)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A third setting typed with DSExclusionParticipantType, under DispId 3439.
        /// </summary>
        [DispId(3439)]
        Melmedex.Common.Interop.DSObjectTypes.DSExclusionParticipantType RegionOfAMOverhangConstraint {
            [DispId(3439)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3439)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed setting in the NonlinearAdaptivity group.
        /// </summary>
        [DispId(3319)]
        Melmedex.Common.Interop.DSObjectTypes.DSNLADControlAggressiveRemeshing NonlinearAdaptivityAggressiveRemeshing {
            [DispId(3319)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3319)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-only enum with no setter.
        /// </summary>
        [DispId(3499)]
        Melmedex.Common.Interop.DSObjectTypes.DSResultFileCompressionType ResultFileCompression {
            [DispId(3499)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// A read-write flag, DispId 3517.
        /// </summary>
        [DispId(3517)]
        bool InverseSolving {
            [DispId(3517)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3517)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An unsigned step number stored as a setting.
        /// </summary>
        [DispId(3518)]
        uint InverseSolvingEndStep {
            [DispId(3518)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3518)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Two index arguments, a physics enum and then the step number. It shares DispId 3519 with
        /// the setter declared near the end.
        /// </summary>
        [DispId(3519)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_UseTimeIntegrationByPhysicsByStep([In()] Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType ePhysicsType, [In()] uint ulStepNumber);
        
        /// <summary>
        /// An enum-typed setting, DispId 3520.
        /// </summary>
        [DispId(3520)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactSplitType ContactSplit {
            [DispId(3520)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3520)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An unsigned maximum, DispId 3521.
        /// </summary>
        [DispId(3521)]
        uint ContactSplitMaxNum {
            [DispId(3521)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3521)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag, DispId 3522.
        /// </summary>
        [DispId(3522)]
        bool CalculateElementEulerAngles {
            [DispId(3522)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3522)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag, DispId 3523.
        /// </summary>
        [DispId(3523)]
        bool CalculateElementEnergies {
            [DispId(3523)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3523)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A separate method from the AMReferenceTemperatureValue property, which has DispId 3228.
        /// </summary>
        [DispId(3524)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetAMReferenceTemperatureValue();
        
        /// <summary>
        /// An enum-typed setting, DispId 3525.
        /// </summary>
        [DispId(3525)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoOptimizationDensityFilter TopoOptDensityFilter {
            [DispId(3525)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3525)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// No DispId, no arguments and no result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MigrateTransientNumericalDampingValue();
        
        /// <summary>
        /// Enum-typed. TransientApplicationUserSpecified holds a double beside it.
        /// </summary>
        [DispId(3526)]
        Melmedex.Common.Interop.DSObjectTypes.DSTransientApplicationType TransientApplicationType {
            [DispId(3526)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3526)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write double, DispId 3527.
        /// </summary>
        [DispId(3527)]
        double TransientApplicationUserSpecified {
            [DispId(3527)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3527)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag, DispId 3528.
        /// </summary>
        [DispId(3528)]
        bool QuasiStaticOption {
            [DispId(3528)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3528)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag, DispId 3530.
        /// </summary>
        [DispId(3530)]
        bool ExportDensityFile {
            [DispId(3530)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3530)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed setting. Its file format is held separately in
        /// ExportDesignPropertiesFileFormat.
        /// </summary>
        [DispId(3536)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoOptimizationExportDesignProperties ExportDesignProperties {
            [DispId(3536)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3536)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed setting, DispId 3537.
        /// </summary>
        [DispId(3537)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoOptimizationExportDesignPropertiesFileFormat ExportDesignPropertiesFileFormat {
            [DispId(3537)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3537)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read-write flag, DispId 3531.
        /// </summary>
        [DispId(3531)]
        bool EnablesCatCoupling {
            [DispId(3531)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3531)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An enum-typed setting, DispId 3532.
        /// </summary>
        [DispId(3532)]
        Melmedex.Common.Interop.DSObjectTypes.DSSemiImplicitType SemiImplicit {
            [DispId(3532)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3532)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// No DispId. It is an alternative writer for the value behind RestartItemSelection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ForceSetRestartItemSelection([In()] uint newVal);
        
        /// <summary>
        /// Neither the property nor its getter carries a DispId. It returns a typed collection of
        /// doubles, while HarmonicUserForcingFrequencySteps returns a raw pointer.
        /// </summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl HarmonicUserForcingFrequencySteps2 {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// A read-only enum, DispId 1171.
        /// </summary>
        [DispId(1171)]
        Melmedex.Common.Interop.DSObjectTypes.DSRestartSaveAtLoadStep SaveAtLoadStep {
            [DispId(1171)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// No DispId. It returns an int collection interface, not the list wrapper type that
        /// SetAffectedSteps takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl GetAffectedSteps();
        
        /// <summary>
        /// Setters for the heat group, ids 1032 to 1035, pairing by DispId with getters declared
        /// far above.
        /// </summary>
        [DispId(1032)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceHeatToleranceByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType newVal);
        
        /// <summary>
        /// Value2 setter for heat tolerance.
        /// </summary>
        [DispId(1033)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceHeatToleranceValue2ByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Value setter for heat tolerance.
        /// </summary>
        [DispId(1034)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceHeatToleranceValueByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// MinRef setter for heat tolerance.
        /// </summary>
        [DispId(1035)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceHeatToleranceMinRefByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Setters for the temperature group, ids 1036 to 1039.
        /// </summary>
        [DispId(1036)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceTemperatureToleranceByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType newVal);
        
        /// <summary>
        /// Value2 setter for temperature tolerance.
        /// </summary>
        [DispId(1037)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceTemperatureToleranceValue2ByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Value setter for temperature tolerance.
        /// </summary>
        [DispId(1038)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceTemperatureToleranceValueByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// MinRef setter for temperature tolerance.
        /// </summary>
        [DispId(1039)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceTemperatureToleranceMinRefByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// The setter comes before its getter,
        /// get_ConvergenceTemperatureToleranceValueOptionByStep, declared further down. Both use
        /// DispId 3534.
        /// </summary>
        [DispId(3534)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceTemperatureToleranceValueOptionByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceValueOption newVal);
        
        /// <summary>
        /// Setters for the voltage group, ids 1100 to 1103.
        /// </summary>
        [DispId(1100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceVoltageToleranceByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType newVal);
        
        /// <summary>
        /// Value2 setter for voltage tolerance.
        /// </summary>
        [DispId(1101)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceVoltageToleranceValue2ByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Value setter for voltage tolerance.
        /// </summary>
        [DispId(1102)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceVoltageToleranceValueByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// MinRef setter for voltage tolerance.
        /// </summary>
        [DispId(1103)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceVoltageToleranceMinRefByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Setters for the current group, ids 1110 to 1113.
        /// </summary>
        [DispId(1110)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceCurrentToleranceByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType newVal);
        
        /// <summary>
        /// Value2 setter for current tolerance.
        /// </summary>
        [DispId(1111)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceCurrentToleranceValue2ByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Value setter for current tolerance.
        /// </summary>
        [DispId(1112)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceCurrentToleranceValueByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// MinRef setter for current tolerance.
        /// </summary>
        [DispId(1113)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceCurrentToleranceMinRefByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Setters for the EmagCSG group, ids 1123 to 1126.
        /// </summary>
        [DispId(1123)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceEmagCSGToleranceByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType newVal);
        
        /// <summary>
        /// Value2 setter for this group.
        /// </summary>
        [DispId(1124)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceEmagCSGToleranceValue2ByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Value setter for this group.
        /// </summary>
        [DispId(1125)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceEmagCSGToleranceValueByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// MinRef setter for this group.
        /// </summary>
        [DispId(1126)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceEmagCSGToleranceMinRefByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Setters for the EmagAMPS group, ids 1127 to 1130.
        /// </summary>
        [DispId(1127)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceEmagAMPSToleranceByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType newVal);
        
        /// <summary>
        /// Value2 setter for this group.
        /// </summary>
        [DispId(1128)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceEmagAMPSToleranceValue2ByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Value setter for this group.
        /// </summary>
        [DispId(1129)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceEmagAMPSToleranceValueByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// MinRef setter for this group.
        /// </summary>
        [DispId(1130)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceEmagAMPSToleranceMinRefByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Completes DispId 1006, whose getter is declared far above. The value is unsigned.
        /// </summary>
        [DispId(1006)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_NumberOfSubStepsByStep([In()] uint ulStepNumber, [In()] uint newVal);
        
        /// <summary>
        /// Completes DispId 1010, pairing with get_TimeStepByStep.
        /// </summary>
        [DispId(1010)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_TimeStepByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Completes DispId 1011. The flag crosses as VARIANT_BOOL.
        /// </summary>
        [DispId(1011)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_UseTimeIntegrationByStep([In()] uint ulStepNumber, [In()] bool newVal);
        
        /// <summary>
        /// Physics, then step, then value, in the same argument order as the getter under DispId
        /// 3519.
        /// </summary>
        [DispId(3519)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_UseTimeIntegrationByPhysicsByStep([In()] Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType ePhysicsType, [In()] uint ulStepNumber, [In()] bool newVal);
        
        /// <summary>
        /// Getter for DispId 3534. Its setter is declared above it.
        /// </summary>
        [DispId(3534)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceValueOption get_ConvergenceTemperatureToleranceValueOptionByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// An enum-typed setting in the NonlinearAdaptivity group, DispId 3535.
        /// </summary>
        [DispId(3535)]
        Melmedex.Common.Interop.DSObjectTypes.DSNLADControlProjectToGeometry NonlinearAdaptivityProjectToGeometry {
            [DispId(3535)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3535)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The per-step reader for CalculateVelocity, with no setter.
        /// </summary>
        [DispId(1066)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_CalculateVelocityByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// The per-step reader for CalculateEnergy, with no setter.
        /// </summary>
        [DispId(1067)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_CalculateEnergyByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// The charge group's per-step getters, ids 3538 to 3541. Here the getters and setters are
        /// declared next to each other.
        /// </summary>
        [DispId(3538)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType get_ConvergenceChargeToleranceByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value2 getter for charge tolerance.
        /// </summary>
        [DispId(3539)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceChargeToleranceValue2ByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Value getter for charge tolerance.
        /// </summary>
        [DispId(3540)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceChargeToleranceValueByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// MinRef getter for charge tolerance.
        /// </summary>
        [DispId(3541)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_ConvergenceChargeToleranceMinRefByStep([In()] uint ulStepNumber);
        
        /// <summary>
        /// Setter for DispId 3538, step number first.
        /// </summary>
        [DispId(3538)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceChargeToleranceByStep([In()] uint ulStepNumber, [In()] Melmedex.Common.Interop.DSObjectTypes.DSConvergenceToleranceType newVal);
        
        /// <summary>
        /// Value2 setter for charge tolerance.
        /// </summary>
        [DispId(3539)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceChargeToleranceValue2ByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// Value setter for charge tolerance.
        /// </summary>
        [DispId(3540)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceChargeToleranceValueByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// MinRef setter for charge tolerance.
        /// </summary>
        [DispId(3541)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ConvergenceChargeToleranceMinRefByStep([In()] uint ulStepNumber, [In()] double newVal);
        
        /// <summary>
        /// A signed int, DispId 3547.
        /// </summary>
        [DispId(3547)]
        int CyclicEngineOrder {
            [DispId(3547)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3547)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Has a property setter and also setCyclicMSUP, declared next, which has no DispId and its
        /// own vtable slot.
        /// </summary>
        [DispId(3548)]
        bool CyclicMSUP {
            [DispId(3548)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3548)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// No DispId. The bool crosses as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setCyclicMSUP(bool newVal);
        
        /// <summary>
        /// The last member, so the final vtable slot pair. A member added after it does not shift
        /// earlier slots, but one inserted anywhere above does.
        /// </summary>
        [DispId(59)]
        Melmedex.Common.Interop.DSObjectTypes.DSRestartRetainFilesType RestartRetainFiles {
            [DispId(59)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(59)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
    }
}
