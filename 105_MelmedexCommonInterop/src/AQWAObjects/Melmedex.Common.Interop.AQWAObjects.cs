/*
 * Wraps a creatable COM object so that managed code can create it and drive it through two
 * interfaces. No member has a managed body: every property access and method call is marked extern
 * and InternalCall, so the runtime forwards it to the native object. Strings travel as BSTRs, and
 * object arguments travel as IUnknown or IDispatch pointers. The members form three groups: common
 * tree-object members (identity, naming, images, children, visibility and state), table event and
 * setup calls, and CSV import settings. The common members are declared twice, once as public
 * virtual members and once as explicit IAQWAObjectCommonHelper implementations that share the same
 * DispIds. The class holds no managed state, so any required order of calls is enforced only by
 * the COM object.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    #region _AQWADirectionCoefficientClass

    /// <summary>
    /// ComImport together with this GUID makes the GUID the CLSID, so new
    /// _AQWADirectionCoefficientClass() asks COM to create that coclass and wraps it in a runtime
    /// callable wrapper; if the class is not registered, the constructor throws a COMException.
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so COM clients
    /// reach the object only through the interfaces listed on the class. FCanCreate records that
    /// the type library marks the coclass as creatable.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("40982B15-7F1B-4C6E-B0F0-3CC27BCADEB9")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _AQWADirectionCoefficientClass : global::Melmedex.Common.Interop.AQWAObjects.IAQWADirectionCoefficient, global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper
    {
        
        /// <summary>
        /// Read-only unsigned 32-bit identifier, fetched from the COM object on every access
        /// because nothing is cached on the managed side, so two reads can differ if the native
        /// object changes it. DispId 51 is the number a late-bound IDispatch caller uses to reach
        /// this getter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern uint ID {
            // The accessor repeats the property's DispId, and InternalCall tells the runtime that
            // the body is supplied by the interop layer, so there is no managed code here to step
            // into or change.
            [global::System.Runtime.InteropServices.DispIdAttribute(51)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns a KAQWAClassID marshalled as the enum's underlying integer. A value from the COM
        /// side that matches no declared member still arrives as a valid enum value, so a switch
        /// over it needs a default branch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Class {
            [global::System.Runtime.InteropServices.DispIdAttribute(52)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read and written as a BSTR. On get, the runtime copies the returned BSTR into a managed
        /// string and frees the native copy. On set, it allocates a BSTR from the managed string
        /// for the length of the call, and a null string is passed as a null BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // [In] marks the value as flowing only toward the COM object, so the caller's string
            // is never updated from anything the COM side does with it.
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// IsPropagated, IsLinked and LinkedItemName are all getter-only (DispIds 64, 65 and 63),
        /// so managed code can read these values but only the COM object can change them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(64)]
        public virtual extern bool IsPropagated {
            [global::System.Runtime.InteropServices.DispIdAttribute(64)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only flag re-read on each access. Nothing here requires it to be checked before
        /// LinkedItemName is read, so callers may read the two in either order.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(65)]
        public virtual extern bool IsLinked {
            [global::System.Runtime.InteropServices.DispIdAttribute(65)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The returned BSTR is copied into a managed string, and a null BSTR from the COM side
        /// comes back as null, so callers should allow for null as well as an empty string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        public virtual extern string LinkedItemName {
            [global::System.Runtime.InteropServices.DispIdAttribute(63)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-write BSTR marshalled the same way as Name, but under DispId 5. A value set here
        /// goes straight to the COM object with no managed-side check of its length or content.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern string NameSuffix {
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-write string under DispId 6, treated on this side as opaque text. It is neither
        /// computed nor verified here, and whatever value is assigned is exactly what the COM
        /// object receives.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern string Hash {
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Settable through the class type. The explicit IAQWAObjectCommonHelper implementation
        /// further down declares only a getter, so an assignment to Image compiles on a reference
        /// typed as this class but not on one typed as IAQWAObjectCommonHelper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern string Image {
            [global::System.Runtime.InteropServices.DispIdAttribute(53)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(53)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Getter-only BSTR under DispId 54, next to Image at 53. Unlike Image, it has no setter in
        /// either declaration on this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern string SelectedImage {
            [global::System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Each access is a separate cross-boundary call. A loop that tests i &lt; ChildrenCount on
        /// every pass therefore makes one COM call per iteration, and reading the count into a
        /// local first avoids that, as long as the children do not change during the loop.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern int ChildrenCount {
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Int count fetched on each access under DispId 56. As with ChildrenCount, the value is
        /// passed through exactly as the COM object reports it, with no managed-side range check.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(56)]
        public virtual extern int PropertiesCount {
            [global::System.Runtime.InteropServices.DispIdAttribute(56)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Visibility is typed as a string rather than a bool or enum, so the valid values are
        /// whatever the COM object accepts; nothing in this declaration restricts them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern string Visibility {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Forwards an int by value and an object marshalled as an IDispatch pointer. The object
        /// must be COM-visible or a wrapper around a COM object, because marshalling fails with an
        /// exception if the runtime cannot obtain IDispatch from it; a null is passed as a null
        /// pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(59)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ButtonPress([global::System.Runtime.InteropServices.InAttribute()] int dispid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        
        /// <summary>
        /// Read-write KAQWAUpdateType under DispId 4. The setter forwards any integer cast to the
        /// enum, including values outside its declared members, and only the COM side can reject
        /// them; a failure HRESULT surfaces as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType {
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Getter-only enum value under DispId 60. It is grouped with IsAnalysisSpecific (61) and
        /// IsHiddenFromTree (62): all three are read-only, and all three are also implemented
        /// explicitly for IAQWAObjectCommonHelper below.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(60)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAIconState UptoDateState {
            [global::System.Runtime.InteropServices.DispIdAttribute(60)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only bool fetched from the COM object on each access; no managed member can assign
        /// it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61)]
        public virtual extern bool IsAnalysisSpecific {
            [global::System.Runtime.InteropServices.DispIdAttribute(61)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only bool with no setter in either declaration, so it can change only inside the
        /// COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        public virtual extern bool IsHiddenFromTree {
            [global::System.Runtime.InteropServices.DispIdAttribute(62)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Indexed read written as a method with the get_ prefix. The index goes to the COM object
        /// by value, and the child comes back as a VARIANT (UnmanagedType.Struct) converted to
        /// object: an empty VARIANT arrives as null and an interface pointer as a wrapper. Callers
        /// must therefore test or cast the result, and an index the COM side rejects arrives as an
        /// exception from the failed HRESULT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(57)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object get_Children([global::System.Runtime.InteropServices.InAttribute()] int i);
        
        /// <summary>
        /// Both arguments are marshalled as IUnknown pointers, so any COM-visible object or wrapper
        /// can be passed, and a null becomes a null pointer. The managed side inspects neither
        /// argument, and every table callback that follows shares this two-IUnknown shape.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnAfterTableEdit([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
        
        /// <summary>
        /// DispIds in this group do not follow declaration order: OnBeforeTablePaste is 110 while
        /// OnAfterTablePaste is 107. A late-bound caller must therefore use the numbers on the
        /// attributes, not the position of the members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(110)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnBeforeTablePaste([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
        
        /// <summary>
        /// Same signature as the Before variant. No pairing is enforced here, so a call to the
        /// After method without a preceding Before call reaches the COM object unchecked.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(107)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnAfterTablePaste([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
        
        /// <summary>
        /// Returns nothing, so the only feedback from the COM side is an exception when it reports
        /// failure.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(108)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnTableGotFocus([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
        
        /// <summary>
        /// Uses DispId 109, directly after OnTableGotFocus at 108, with the same two-IUnknown
        /// signature and no return value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(109)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnTableLostFocus([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
        
        /// <summary>
        /// DispIds 111 and 112 place the delete pair after the paste pair's 110, while
        /// OnAfterTablePaste sits apart at 107.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(111)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnBeforeTableDelete([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
        
        /// <summary>
        /// As with the paste pair, nothing here ties this call to a preceding OnBeforeTableDelete;
        /// any such rule lives in the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(112)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnAfterTableDelete([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
        
        /// <summary>
        /// Parameterless call with no return value under DispId 102. Whatever it sets up is held by
        /// the COM object, because this class has no fields for managed state.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetupTable();
        
        /// <summary>
        /// Paired by name with SetupTable at 102. Nothing here enforces that SetupTable runs first
        /// or that CloseTable runs only once, so any ordering rule belongs to the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(103)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CloseTable();
        
        /// <summary>
        /// Getter-only KAQWAInit under DispId 105, marshalled as the enum's underlying integer like
        /// the other enum members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(105)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAInit InitType {
            [global::System.Runtime.InteropServices.DispIdAttribute(105)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Path passed as a BSTR with no managed-side validation: the string is not checked for
        /// existence, format or null before it reaches the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(113)]
        public virtual extern string ImportCSVFileName {
            [global::System.Runtime.InteropServices.DispIdAttribute(113)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(113)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// DispIds 113 to 117 cover the import settings. The length unit is 114 and the force unit
        /// is 115, so the numbers do not follow declaration order.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(114)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWALengthUnit ImportCSVLengthUnit {
            [global::System.Runtime.InteropServices.DispIdAttribute(114)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(114)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Rotation unit under DispId 117, the highest in the import group, although it is declared
        /// before the force unit (115) and IsImported (116).
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(117)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWARotationUnit ImportCSVRotationUnit {
            [global::System.Runtime.InteropServices.DispIdAttribute(117)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(117)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum whose setter forwards any integer cast to KAQWAForceUnit; only the COM
        /// side can reject a value outside the declared members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(115)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAForceUnit ImportCSVForceUnit {
            [global::System.Runtime.InteropServices.DispIdAttribute(115)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(115)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Unlike the other bool flags on this class, this one has a setter, so managed code can
        /// change it directly. Whatever else follows from the change is decided by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(116)]
        public virtual extern bool IsImported {
            [global::System.Runtime.InteropServices.DispIdAttribute(116)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(116)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Returns nothing, so its effects, if any, can be seen only through other members. A
        /// failure reported by the COM side surfaces as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(106)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StateCheck();
        
        /// <summary>
        /// Explicit implementation of IAQWAObjectCommonHelper.ID with the same DispId 51 as the
        /// public getter. C# sends a call made through an IAQWAObjectCommonHelper reference here
        /// and a call made through the class type to the public member, and both become extern
        /// calls on the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        extern uint global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(51)]
            get;
        }
        
        /// <summary>
        /// Every explicit member in this block repeats the DispId of its public counterpart (here
        /// 52), so the two declarations describe the same dispatch member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAClassID global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(52)]
            get;
        }
        
        /// <summary>
        /// Read-write like the public Name, with BSTR marshalling declared on both the getter and
        /// the setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Getter-only, matching the public IsPropagated under DispId 64.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(64)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(64)]
            get;
        }
        
        /// <summary>
        /// Getter-only under DispId 65, as in the public declaration.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(65)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(65)]
            get;
        }
        
        /// <summary>
        /// Returns a BSTR copied into a managed string; a null BSTR comes back as null, as with the
        /// public getter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(63)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Read-write BSTR under DispId 5, the same as the public NameSuffix.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-write under DispId 6, matching the public Hash on both accessors.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared here, so code holding the object as IAQWAObjectCommonHelper
        /// can read Image but cannot assign it through that reference.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(53)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Getter-only under DispId 54, just like the public SelectedImage.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(54)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Re-read from the COM object on each access, the same as the public ChildrenCount.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(55)]
        extern int global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            get;
        }
        
        /// <summary>
        /// Int count under DispId 56, passed through exactly as the COM object reports it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(56)]
        extern int global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.PropertiesCount {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(56)]
            get;
        }
        
        /// <summary>
        /// Read-write string under DispId 2; the getter declares BSTR marshalling, and the setter's
        /// parameter carries only [In].
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Visibility {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same signature as the public ButtonPress: an int by value and an object marshalled as an
        /// IDispatch pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(59)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([global::System.Runtime.InteropServices.InAttribute()] int dispid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        
        /// <summary>
        /// Read-write enum under DispId 4, matching the public UpdateType on both accessors.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Unlike its neighbours, this property declares no DispIdAttribute, so no dispatch ID is
        /// fixed for it on this class. The getter and setter are still extern InternalCall
        /// accessors forwarded to the COM object.
        /// </summary>
        public virtual extern bool ShowIfBetaOnly {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Getter-only KAQWAIconState under DispId 60, matching the public UptoDateState.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(60)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAIconState global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(60)]
            get;
        }
        
        /// <summary>
        /// Read-only bool under DispId 61, the same as the public IsAnalysisSpecific.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(61)]
            get;
        }
        
        /// <summary>
        /// Read-only bool under DispId 62; as with every member here, the value is read from the
        /// COM object on each access.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(62)]
            get;
        }
        
        /// <summary>
        /// Read-only unsigned 32-bit value with no DispId and no explicit IAQWAObjectCommonHelper
        /// counterpart. Like ID, it is fetched from the COM object on each access and never cached.
        /// </summary>
        public virtual extern uint ParentID {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    #endregion
}
