/*
 * Declares the managed view of an existing dual COM interface, so .NET code can drive a native
 * object that exposes a table of entries with columns, display flags, scoping settings,
 * parameters, reaction values and string tags. No member has a body. Each call is forwarded by the
 * runtime to the COM object behind a runtime callable wrapper, either through its vtable, in the
 * declaration order used here, or late-bound through IDispatch using the DISPIDs. Ids read from
 * get_EntryId, get_ContactScopingId or ConvertLegacyParameterIndex feed the per-item calls further
 * down. Because no member sets PreserveSig, a failing HRESULT from the native side surfaces as an
 * exception rather than a return code.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The IDSContactDataTableAuto interface.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("55b639fa-a597-48a3-873f-6dd5ee81709f")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IDSContactDataTableAuto
    {
        /// <summary>
        /// DISPID 1 appears on the property and on both accessors. Under IDispatch a getter and
        /// setter share one DISPID and are told apart only by the invoke kind, so all three numbers
        /// must stay equal.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name
        {
            // BStr marshaling copies the returned BSTR into a managed string and frees the native
            // copy; a null BSTR arrives as a null string.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;

            // In limits marshaling to the caller-to-callee direction: the runtime allocates a BSTR
            // from the assigned string for the call and frees it afterwards, so the native side
            // never holds the managed string itself.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            set;
        }

        /// <summary>
        /// Only a getter is declared, so assigning ID does not compile; the value is whatever the
        /// native object reports on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }

        /// <summary>
        /// Read-only int like ID; its values are defined by the native side and carry no enum type
        /// here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }

        /// <summary>
        /// Comes back as an IDispatch pointer wrapped in a runtime callable wrapper. Callers get an
        /// untyped object and must cast it to a known interface or use late binding to reach its
        /// members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
        }

        /// <summary>
        /// Same IDispatch shape as Parent. Each read may hand back a wrapper over the native
        /// object, so holding the result keeps that native object referenced until the wrapper is
        /// collected or released.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
        }

        /// <summary>
        /// Read-only BSTR, marshaled the same way as the Name getter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        string UnitString
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns the created object as an IDispatch wrapper. AddFigure
        /// further down follows the same shape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddComment();

        /// <summary>
        /// DISPIDs are not in declaration order here: 11 and 12 come before 10, 6 and 7. For vtable
        /// calls the slot is fixed by each member's position in this interface, not by its DISPID,
        /// so members must not be reordered, inserted or removed unless the native layout changes
        /// the same way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        object Comments
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(6)]
        object Parameters
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
        }

        /// <summary>
        /// Enum values cross as their underlying integer. A number the native side returns that
        /// matches no named member still arrives, as an unnamed enum value, without an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(73)]
        Melmedex.Common.Interop.DSObjectTypes.DSScopingType ScopedType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(73)]
            get;
        }

        /// <summary>
        /// MarshalAs Struct on an object return means a VARIANT. The caller receives whatever it
        /// holds, boxed: VT_EMPTY comes back as null and a SAFEARRAY as a managed array, so check
        /// the runtime type before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        object Prototypes
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.InteropServices.DispIdAttribute(74)]
            get;
        }

        /// <summary>
        /// Plain read-only int with no range stated by this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        int GeometryNum
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            get;
        }

        /// <summary>
        /// A bool with no MarshalAs in a COM interface uses the interop default, VARIANT_BOOL,
        /// where native true is -1 and false is 0. The marshaler maps both to managed true and
        /// false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        bool UseParentScoping
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-write enum; a setter value outside the named members is passed through as its
        /// integer without a managed check.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType ScopingMethod
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Only a setter is declared, so the current selection cannot be read back through this
        /// interface. A managed object passed here is handed to native code as an IDispatch
        /// pointer, through a COM callable wrapper if it is not already a COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        object GeometrySelection
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(40)]
            set;
        }

        /// <summary>
        /// Reads one value addressed by a uint Id and an int Entry. Id has the same type as the
        /// result of get_EntryId, and Entry the same type as the column argument of SetColumnName
        /// and GetColumnName. The VARIANT result is boxed, so its runtime type depends on what the
        /// native object stores.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetEntry([System.Runtime.InteropServices.In()] uint Id, [System.Runtime.InteropServices.In()] int Entry);

        /// <summary>
        /// Both arguments are In only; the string goes over as a temporary BSTR freed after the
        /// call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetColumnName([System.Runtime.InteropServices.In()] int Entry, [System.Runtime.InteropServices.In()]
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.InteropServices.DispIdAttribute(120)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetColumnName([System.Runtime.InteropServices.In()] int Entry);

        /// <summary>
        /// Count paired with get_EntryId, which takes an int Index of the same type and returns the
        /// uint id that the per-entry calls expect.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        int NumEntries
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(130)]
            get;
        }

        /// <summary>
        /// Being a method with an index argument rather than a property, it is called as
        /// get_EntryId(i). The uint result has the same type as the Id parameter of GetEntry,
        /// ParameterizeEntry, IsEntryParameterized and get_ContactSide.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(140)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint get_EntryId([System.Runtime.InteropServices.In()] int Index);

        /// <summary>
        /// Int count of the same type as the Entry argument taken by GetColumnName, SetColumnName
        /// and GetEntry.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(135)]
        int NumColumns
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(135)]
            get;
        }

        /// <summary>
        /// Takes the same uint id type as GetEntry and returns an enum value, marshaled as its
        /// underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(150)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.DSObjectTypes.DSContactSideScoping get_ContactSide([System.Runtime.InteropServices.In()] uint Id);

        /// <summary>
        /// Takes nothing and returns nothing. A native failure is visible only as the exception
        /// raised from its HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(160)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RefreshScoping();

        /// <summary>
        /// ShowForce through ShowFMComponents (DISPIDs 170 to 174) are five independent read-write
        /// bool flags. Each getter and setter pair shares its number, and each marshals as
        /// VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(170)]
        bool ShowForce
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(170)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(170)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(171)]
        bool ShowMoment
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(171)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(171)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(172)]
        bool ShowSummationPoint
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(172)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(172)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(173)]
        bool ShowFMMagnitude
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(173)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(173)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(174)]
        bool ShowFMComponents
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(174)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(174)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-only; no setter is declared, so managed code can only observe this flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(175)]
        bool IsSolved
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(175)]
            get;
        }

        /// <summary>
        /// IDispatch collection getter, in the same shape as Comments and Parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(176)]
        object Figures
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(176)]
            get;
        }

        /// <summary>
        /// Returns the new object as an IDispatch wrapper. The declaration ties it to Figures only
        /// through the shared naming.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(177)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddFigure();

        /// <summary>
        /// Read-only uint. ResultChartType below has the same type but can also be set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(178)]
        uint ResultTableType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(178)]
            get;
        }

        /// <summary>
        /// Takes the same (uint Id, int Entry) pair as GetEntry and IsEntryParameterized. Flag
        /// marshals as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(179)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ParameterizeEntry([System.Runtime.InteropServices.In()] uint Id, [System.Runtime.InteropServices.In()] int Entry,
[System.Runtime.InteropServices.In()] bool Flag);

        /// <summary>
        /// Same argument pair as ParameterizeEntry; the bool result is converted from VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(180)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsEntryParameterized([System.Runtime.InteropServices.In()] uint Id, [System.Runtime.InteropServices.In()] int Entry);

        /// <summary>
        /// Read-write uint with no enum type attached, so any uint, including 0, passes through
        /// unchecked on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(181)]
        uint CoordinateSystemSelection
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(181)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(181)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// dValue is marshaled as a VARIANT built from the object's runtime type: a boxed double
        /// becomes VT_R8, an int VT_I4 and null VT_EMPTY. Passing 1 rather than 1.0 therefore sends
        /// an integer VARIANT, not a double.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(182)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateParameter([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.In()]
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object dValue);

        /// <summary>
        /// Takes the same int index type as UpdateParameter. The boxed VARIANT it returns can be
        /// passed straight back as dValue.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(183)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetDefaultParameterValue([System.Runtime.InteropServices.In()] int index);

        /// <summary>
        /// Read-write bool, marshaled as VARIANT_BOOL like the Show flags.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(184)]
        bool MomentsAtSummationPoint
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(184)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(184)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-write enum with the same integer pass-through behavior as ScopingMethod.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(189)]
        Melmedex.Common.Interop.DSObjectTypes.DSTimeDisplayType TimeDisplayType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(189)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(189)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-write uint. Values above int.MaxValue, such as 3000000000, are representable here
        /// without conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(185)]
        uint SequenceNumber
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(185)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(185)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Settable uint; ResultTableType has the same type but only a getter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(190)]
        uint ResultChartType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(190)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(190)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Declared after DISPID 190, so its vtable slot follows ResultChartType regardless of its
        /// small DISPID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        object ParameterSet
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            get;
        }

        /// <summary>
        /// Both outputs are set by the call, so callers need not initialize them. pValue is a
        /// VARIANT unpacked into a boxed object and unitType a plain int. ContactId and Field have
        /// the same types as the outputs of ConvertLegacyParameterIndex.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(186)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetReactionEntry([System.Runtime.InteropServices.In()] uint ContactId, [System.Runtime.InteropServices.In()]
int Field, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
out object pValue, out int unitType);

        /// <summary>
        /// Same (uint ContactId, int Field) inputs as GetReactionEntry; the name comes back as a
        /// BSTR converted to a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(187)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetReactionName([System.Runtime.InteropServices.In()] uint ContactId, [System.Runtime.InteropServices.In()] int Field);

        /// <summary>
        /// Turns one uint index into a (uint ContactId, int Field) pair. Those output types match
        /// the inputs of GetReactionEntry and GetReactionName, so the outputs can be passed
        /// straight in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(188)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ConvertLegacyParameterIndex([System.Runtime.InteropServices.In()] uint iParameterIndex, out uint ContactId, out int pField);

        /// <summary>
        /// Int count paired with get_ContactScopingId, which takes an int Index of the same type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(191)]
        int NumContactScoping
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(191)]
            get;
        }

        /// <summary>
        /// Called as a method with an index. The uint result has the same type as the ContactId
        /// inputs of the reaction calls and the Id of GetDataForResultType.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(192)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint get_ContactScopingId([System.Runtime.InteropServices.In()] int Index);

        /// <summary>
        /// Takes a uint Id plus two int selectors and returns a boxed VARIANT whose runtime type
        /// must be checked before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(193)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetDataForResultType([System.Runtime.InteropServices.In()] uint Id, [System.Runtime.InteropServices.In()]
int loadStep, [System.Runtime.InteropServices.In()] int resultType);

        /// <summary>
        /// idContact is int here, while ids elsewhere are uint. An unchecked cast of the uint
        /// 4294967295 gives -1, and a checked cast throws OverflowException, so convert
        /// deliberately.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(194)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_UnitTypeByDispid([System.Runtime.InteropServices.In()] int dispid, [System.Runtime.InteropServices.In()]
int idContact, [System.Runtime.InteropServices.In()] int iEntry);

        /// <summary>
        /// Same three-int argument shape and uint-to-int id conversion as get_UnitTypeByDispid, but
        /// returns a BSTR as a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(195)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_UnitStringByDispid([System.Runtime.InteropServices.In()] int dispid, [System.Runtime.InteropServices.In()]
int idContact, [System.Runtime.InteropServices.In()] int iEntry);

        /// <summary>
        /// Same argument shape as the other two ByDispid lookups; only the returned string differs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(196)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_ParamNameByDispid([System.Runtime.InteropServices.In()] int dispid, [System.Runtime.InteropServices.In()]
int idContact, [System.Runtime.InteropServices.In()] int iEntry);

        /// <summary>
        /// Shares DISPID 10006 with set_Tag. Under late binding the two are told apart only by the
        /// property-get versus property-put invoke kind, so their numbers must stay equal.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_Tag([System.Runtime.InteropServices.In()] uint index);

        /// <summary>
        /// The index is uint like TagCount. newVal is sent as a temporary In-only BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Tag([System.Runtime.InteropServices.In()] uint index, [System.Runtime.InteropServices.In()]
[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Takes only the tag text. Any handling of duplicate or empty strings is decided by the
        /// native object, not by this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
string newVal);

        /// <summary>
        /// Addresses the tag by its text rather than by the uint index used by get_Tag and set_Tag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
string tagToRemove);

        /// <summary>
        /// Takes a tag string and returns VARIANT_BOOL converted to bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
string tagToCheck);

        /// <summary>
        /// Uint, like the index of get_Tag and set_Tag, so a loop over tags needs no casts. With a
        /// count of 0, a loop of i &lt; TagCount runs zero times.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }
    }
}
