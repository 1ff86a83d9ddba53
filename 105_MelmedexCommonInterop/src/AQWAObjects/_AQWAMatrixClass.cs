namespace Melmedex.Common.Interop.AQWAObjects
{
    // CS0108: '_AQWAMatrixClass.ID' hides inherited member
#pragma warning disable 0108

    // CS0109: The member '_AQWAMatrixClass.ParentID' does not hide an accessible member
#pragma warning disable 0109

    // CS0114: 'member' hides inherited member 'member'. To make the current member override that implementation, add the override keyword. Otherwise add the new keyword
#pragma warning disable 0114

    // CS1591: Missing XML comment for publicly visible type or member 'type_or_member'
#pragma warning disable 1591

    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8eff4d12-3785-4a61-98f4-aab68d5f732c")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _AQWAMatrixClass : IAQWAMatrix, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Read-only uint fetched from the COM object on each access. Nothing is cached in managed
        /// code, so two reads return whatever the COM side holds at each moment. Dispatch ID 51 is
        /// the same number carried by the explicit IAQWAObjectCommonHelper.ID implementation
        /// further down.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        public extern virtual uint ID
        {
            // The InternalCall flag together with extern is what lets this accessor compile with
            // no body. The runtime routes the call to the COM object, and a failing result from
            // that call surfaces as a managed exception rather than as a return value.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(51)]
            get;
        }

        /// <summary>
        /// Returns a KAQWAClassID enum, marshaled as its underlying integer. Any number the COM
        /// side sends comes back typed as that enum even when no named member matches it, so a
        /// switch over the result needs a default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        public extern virtual KAQWAClassID Class
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(52)]
            get;
        }

        /// <summary>
        /// Read-write string marshaled as a BSTR in both directions. The getter copies the returned
        /// BSTR into a new managed string. The setter builds a BSTR from the managed string for the
        /// length of the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public extern virtual string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The In attribute makes the value one-way, so nothing the COM side does to the BSTR
            // is copied back into the caller's string. A null managed string is sent as a null
            // BSTR, and how that is handled is decided by the COM object.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only bool with no MarshalAs, so it uses the default COM interop bool conversion:
        /// zero reads as false and any nonzero value as true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        public extern virtual bool IsPropagated
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(64)]
            get;
        }

        /// <summary>
        /// Read-only bool at dispatch ID 65. No setter exists on this class or on the helper view
        /// below, so the value can only be observed here, never assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        public extern virtual bool IsLinked
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(65)]
            get;
        }

        /// <summary>
        /// Read-only BSTR at dispatch ID 63, copied into a fresh managed string on each read.
        /// Nothing in this class ties its value to IsLinked, so read each one on its own terms.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        public extern virtual string LinkedItemName
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(63)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-write BSTR at dispatch ID 5 with the same marshaling as Name: a copy comes out on
        /// get, and a temporary BSTR goes in on set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public extern virtual string NameSuffix
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write string passed through unchanged. No hashing or validation happens in managed
        /// code; whatever the caller assigns is handed to the COM object as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public extern virtual string Hash
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Settable through this public property. The explicit IAQWAObjectCommonHelper.Image
        /// further down has only a getter, so code holding the object as that interface can read
        /// the value but cannot assign it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        public extern virtual string Image
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(53)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(53)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Getter-only BSTR at dispatch ID 54. Unlike Image, it has no setter on either view.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        public extern virtual string SelectedImage
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Int count read from the COM object. It pairs with get_Children, which takes an int
        /// index, but the valid index range and what happens outside it are decided on the COM
        /// side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        public extern virtual int ChildrenCount
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            get;
        }

        /// <summary>
        /// Read-only int at dispatch ID 56. A negative value is representable by the type, so
        /// callers that loop up to it should not assume it is at least zero.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        public extern virtual int PropertiesCount
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(56)]
            get;
        }

        /// <summary>
        /// Read-write string at dispatch ID 2. The getter states BSTR marshaling explicitly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public extern virtual string Visibility
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // With no MarshalAs, a string parameter on a COM interop member still marshals as a
            // BSTR by default. That keeps this setter's wire format the same as the getter's.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Sends an int dispid and an object marshaled as an IDispatch pointer. The runtime obtains
        /// that IDispatch interface from pDisp before the call, so the passed object must expose it
        /// for the call to reach the COM side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        public extern virtual void ButtonPress([System.Runtime.InteropServices.InAttribute()] int dispid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Read-write KAQWAUpdateType. Both accessors carry dispatch ID 4, and the setter's value
        /// is marshaled in only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public extern virtual KAQWAUpdateType UpdateType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// The only property in the public section with no DispId on the property or its accessors.
        /// It still dispatches through the interface member it implements, but it has no dispatch
        /// number declared here.
        /// </summary>
        public extern virtual bool ShowIfBetaOnly
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-only KAQWAIconState at dispatch ID 60. As with Class, an undefined numeric value
        /// from COM still comes back typed as this enum.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        public extern virtual KAQWAIconState UptoDateState
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(60)]
            get;
        }

        /// <summary>
        /// Read-only bool at dispatch ID 61 with default COM bool conversion. There is no setter on
        /// either view of the object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        public extern virtual bool IsAnalysisSpecific
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(61)]
            get;
        }

        /// <summary>
        /// Read-only bool at dispatch ID 62, fetched fresh on each read like every other property
        /// here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        public extern virtual bool IsHiddenFromTree
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(62)]
            get;
        }

        /// <summary>
        /// Takes an int dispatch ID and returns a BSTR copied into a managed string. The argument
        /// is a plain int, so the dispatch numbers declared on this class's own members can be
        /// passed straight in, for example 105 for InitType. Whether an unknown number returns an
        /// empty string or fails is up to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public extern virtual string get_ParamNameByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// Keyed by the same int dispid as get_ParamNameByDispid and returns a KAQWAType enum.
        /// Callers can query both methods with one dispatch number to get a name and a unit type
        /// for the same member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public extern virtual KAQWAType get_UnitType([System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// Returns a VARIANT, because UnmanagedType.Struct on an object return means VARIANT, and
        /// the runtime unwraps it into a managed object. The caller must cast the result, and its
        /// runtime type depends on what the COM side puts in the VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public extern virtual object get_Children([System.Runtime.InteropServices.InAttribute()] int i);

        /// <summary>
        /// Both arguments are passed as raw IUnknown pointers, so any COM-visible object can be
        /// supplied. Their actual interfaces are not declared here, and the COM object queries them
        /// as it needs. Dispatch ID 101.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        public extern virtual void OnAfterTableEdit([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Same two-IUnknown signature as the other table event methods, at dispatch ID 113. The
        /// order in which these handlers are invoked relative to OnAfterTablePaste is set by
        /// whoever calls them, not by this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        public extern virtual void OnBeforeTablePaste([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Dispatch ID 110, with sender and argument objects passed in only as IUnknown pointers.
        /// Nothing is returned, so any outcome can only be seen through later property reads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        public extern virtual void OnAfterTablePaste([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Dispatch ID 111. Like the other table event methods, it returns void, and a failure on
        /// the COM side shows up only as an exception from this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        public extern virtual void OnTableGotFocus([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Dispatch ID 112, counterpart in signature to OnTableGotFocus. Both arguments are
        /// marshaled as IUnknown and flagged In, so nothing is written back to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        public extern virtual void OnTableLostFocus([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Dispatch ID 114. This and OnAfterTableDelete form a before/after pair with identical
        /// two-IUnknown signatures.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        public extern virtual void OnBeforeTableDelete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Dispatch ID 115. No managed result is produced, so any change to the object's values is
        /// visible only through its other members afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        public extern virtual void OnAfterTableDelete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Parameterless void call at dispatch ID 102. Whatever it prepares lives entirely inside
        /// the COM object, since this class holds no fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        public extern virtual void SetupTable();

        /// <summary>
        /// Parameterless void call at dispatch ID 103. This class enforces no pairing with
        /// SetupTable; any ordering rule is checked, if at all, by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        public extern virtual void CloseTable();

        /// <summary>
        /// Row and Col are uint, so negative indices cannot be written directly. Casting an int
        /// such as -1 with unchecked((uint)-1) yields 4294967295, so range checks belong before the
        /// cast. Value is a double passed by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        public extern virtual void PutValue([System.Runtime.InteropServices.InAttribute()] uint Row, [System.Runtime.InteropServices.InAttribute()] uint Col, [System.Runtime.InteropServices.InAttribute()] double Value);

        /// <summary>
        /// Read-only KAQWAInit enum at dispatch ID 105. It has no setter, so it reports state
        /// rather than selecting it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        public extern virtual KAQWAInit InitType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(105)]
            get;
        }

        /// <summary>
        /// Read-write BSTR at dispatch ID 116. The path text is handed over unchanged, with no
        /// file-existence or format check in managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        public extern virtual string ImportCSVFileName
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(116)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(116)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write KAQWALengthUnit at dispatch ID 117. This and the next three unit properties
        /// are independent values, and assigning one does not change the others on this side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        public extern virtual KAQWALengthUnit ImportCSVLengthUnit
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(117)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(117)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-write KAQWAMassUnit at dispatch ID 118. An out-of-range integer cast to the enum
        /// would still be passed through to COM unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(118)]
        public extern virtual KAQWAMassUnit ImportCSVMassUnit
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(118)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(118)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-write KAQWAForceUnit at dispatch ID 119, marshaled as its underlying integer like
        /// the other unit enums.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(119)]
        public extern virtual KAQWAForceUnit ImportCSVForceUnit
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(119)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(119)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-write KAQWARotationUnit at dispatch ID 120, the last of the four import unit
        /// settings.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        public extern virtual KAQWARotationUnit ImportCSVRotationUnit
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(120)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(120)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-write bool at dispatch ID 121. Setting it is a plain property write to COM; no
        /// import runs in managed code as a result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        public extern virtual bool IsImported
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(121)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(121)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-write uint at dispatch ID 106, the same unsigned type as ID. Values of that type
        /// can be assigned here without a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        public extern virtual uint ConnectedStructureA
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(106)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(106)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-write uint at dispatch ID 107, declared the same way as ConnectedStructureA. The
        /// two are stored and checked independently by the COM object, not here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        public extern virtual uint ConnectedStructureB
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(107)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(107)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-write KAQWACableConnectionType at dispatch ID 108. Any relation it has to the two
        /// ConnectedStructure values is not enforced in this class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        public extern virtual KAQWACableConnectionType Connectivity
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(108)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(108)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Getter-only double at dispatch ID 123. Writing goes through the separate
        /// Put_EquilibriumPositionX method below, so an assignment to this property does not
        /// compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(123)]
        public extern virtual double EquilibriumPositionX
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(123)]
            get;
        }

        /// <summary>
        /// Getter-only double at dispatch ID 124; its write path is Put_EquilibriumPositionY.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        public extern virtual double EquilibriumPositionY
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(124)]
            get;
        }

        /// <summary>
        /// Getter-only double at dispatch ID 125; its write path is Put_EquilibriumPositionZ.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        public extern virtual double EquilibriumPositionZ
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(125)]
            get;
        }

        /// <summary>
        /// Getter-only double at dispatch ID 126; its write path is Put_EquilibriumPositionRX.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(126)]
        public extern virtual double EquilibriumPositionRX
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(126)]
            get;
        }

        /// <summary>
        /// Getter-only double at dispatch ID 127; its write path is Put_EquilibriumPositionRY.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(127)]
        public extern virtual double EquilibriumPositionRY
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(127)]
            get;
        }

        /// <summary>
        /// Getter-only double at dispatch ID 128; its write path is Put_EquilibriumPositionRZ.
        /// Dispatch ID 129 is not used in this class, and the force values start at 130.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(128)]
        public extern virtual double EquilibriumPositionRZ
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(128)]
            get;
        }

        /// <summary>
        /// Getter-only double at dispatch ID 130, the first of six force and moment readings, each
        /// with a matching Put_ method below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        public extern virtual double EquilibriumForceFX
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(130)]
            get;
        }

        /// <summary>
        /// Getter-only double at dispatch ID 131; its write path is Put_EquilibriumForceFY.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(131)]
        public extern virtual double EquilibriumForceFY
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(131)]
            get;
        }

        /// <summary>
        /// Getter-only double at dispatch ID 132; its write path is Put_EquilibriumForceFZ.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        public extern virtual double EquilibriumForceFZ
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(132)]
            get;
        }

        /// <summary>
        /// Getter-only double at dispatch ID 133; its write path is Put_EquilibriumForceMX.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(133)]
        public extern virtual double EquilibriumForceMX
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(133)]
            get;
        }

        /// <summary>
        /// Getter-only double at dispatch ID 134; its write path is Put_EquilibriumForceMY.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(134)]
        public extern virtual double EquilibriumForceMY
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(134)]
            get;
        }

        /// <summary>
        /// Getter-only double at dispatch ID 135; its write path is Put_EquilibriumForceMZ.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(135)]
        public extern virtual double EquilibriumForceMZ
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(135)]
            get;
        }

        /// <summary>
        /// This and the following eleven Put_ methods are the only way to write the equilibrium
        /// values from this class. None carries a DispId, and each takes a single double marshaled
        /// in only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Put_EquilibriumPositionX([System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writes the value read by EquilibriumPositionY. The double is passed by value, so NaN or
        /// infinity reaches COM unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Put_EquilibriumPositionY([System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writes the value read by EquilibriumPositionZ.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Put_EquilibriumPositionZ([System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writes the value read by EquilibriumPositionRX.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Put_EquilibriumPositionRX([System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writes the value read by EquilibriumPositionRY.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Put_EquilibriumPositionRY([System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writes the value read by EquilibriumPositionRZ.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Put_EquilibriumPositionRZ([System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writes the value read by EquilibriumForceFX, the first of the six force and moment
        /// setters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Put_EquilibriumForceFX([System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writes the value read by EquilibriumForceFY.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Put_EquilibriumForceFY([System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writes the value read by EquilibriumForceFZ.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Put_EquilibriumForceFZ([System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writes the value read by EquilibriumForceMX.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Put_EquilibriumForceMX([System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writes the value read by EquilibriumForceMY.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Put_EquilibriumForceMY([System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writes the value read by EquilibriumForceMZ, the last of the twelve Put_ methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Put_EquilibriumForceMZ([System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Parameterless void call at dispatch ID 109. Any result it produces is visible only
        /// through later reads, such as UptoDateState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        public extern virtual void StateCheck();

        /// <summary>
        /// Explicit implementation reached only when the object is typed as
        /// IAQWAObjectCommonHelper. It shares dispatch ID 51 with the public ID, so both views
        /// carry the same number, while the public one stays directly callable on the class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        extern uint IAQWAObjectCommonHelper.ID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(51)]
            get;
        }

        /// <summary>
        /// Explicit helper-interface view of Class at dispatch ID 52, matching the public
        /// property's number and return type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(52)]
            get;
        }

        /// <summary>
        /// Helper-interface view of Name with the same BSTR marshaling on get and set as the public
        /// property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        extern string IAQWAObjectCommonHelper.Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Helper-interface view of IsPropagated at dispatch ID 64, getter only, as on the public
        /// side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        extern bool IAQWAObjectCommonHelper.IsPropagated
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(64)]
            get;
        }

        /// <summary>
        /// Helper-interface view of IsLinked at dispatch ID 65, getter only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        extern bool IAQWAObjectCommonHelper.IsLinked
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(65)]
            get;
        }

        /// <summary>
        /// Helper-interface view of LinkedItemName at dispatch ID 63, returned as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        extern string IAQWAObjectCommonHelper.LinkedItemName
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(63)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Helper-interface view of NameSuffix, read-write with BSTR marshaling both ways.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Helper-interface view of Hash, read-write at dispatch ID 6.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        extern string IAQWAObjectCommonHelper.Hash
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Getter only in this view, while the public Image also has a setter. Code that casts to
        /// IAQWAObjectCommonHelper loses the ability to assign the value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        extern string IAQWAObjectCommonHelper.Image
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(53)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Helper-interface view of SelectedImage at dispatch ID 54, getter only in both views.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        extern string IAQWAObjectCommonHelper.SelectedImage
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Helper-interface view of ChildrenCount at dispatch ID 55. No get_Children counterpart is
        /// declared on this interface view here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        extern int IAQWAObjectCommonHelper.ChildrenCount
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            get;
        }

        /// <summary>
        /// Helper-interface view of PropertiesCount at dispatch ID 56.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        extern int IAQWAObjectCommonHelper.PropertiesCount
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(56)]
            get;
        }

        /// <summary>
        /// Helper-interface view of Visibility. As in the public version, the setter relies on
        /// default BSTR string marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        extern string IAQWAObjectCommonHelper.Visibility
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Helper-interface view of ButtonPress with the same int and IDispatch parameters at
        /// dispatch ID 59.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        extern void IAQWAObjectCommonHelper.ButtonPress([System.Runtime.InteropServices.InAttribute()] int dispid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Helper-interface view of UpdateType, read-write at dispatch ID 4.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Helper-interface view of UptoDateState at dispatch ID 60, getter only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(60)]
            get;
        }

        /// <summary>
        /// Helper-interface view of IsAnalysisSpecific at dispatch ID 61.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(61)]
            get;
        }

        /// <summary>
        /// Helper-interface view of IsHiddenFromTree at dispatch ID 62. The helper interface has no
        /// counterpart for ShowIfBetaOnly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(62)]
            get;
        }

        /// <summary>
        /// Public getter-only uint with no DispId, declared outside the explicit helper section. It
        /// has no helper-interface twin here and is read like the other extern properties, with no
        /// managed caching.
        /// </summary>
        public extern virtual uint ParentID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
