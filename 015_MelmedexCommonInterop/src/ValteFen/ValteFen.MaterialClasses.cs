/*
 * Declares managed wrappers for two COM classes, so .NET code can create them with new and call
 * into them, and no member here has a managed body. Each class is marked ComImport with a Guid, so
 * constructing it asks COM to create the object whose class id is that Guid, and the runtime wraps
 * the result. Every method and accessor is extern with InternalCall, so the runtime forwards each
 * call through the implemented interface to the COM object, which computes the result. The
 * MarshalAs and In attributes fix how values cross into COM: strings as BSTR, object arguments as
 * VARIANT, and interfaces as interface pointers. All state a caller reads or sets lives in the COM
 * object, not in these classes.
 */
namespace Melmedex.Common.Interop.ValteFen {
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.WBUtils;

    /// <summary>
    /// With ComImport, new _MaterialEnumsClass() creates the COM object whose class id is this
    /// Guid, so changing the Guid points the wrapper at a different class or at none, and creation
    /// then fails with an exception. TypeLibType value 2 is the FCanCreate flag of
    /// TypeLibTypeFlags. ClassInterfaceType.None means the runtime exposes no class interface, so
    /// callers reach the members through IMaterialEnums.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3fdf22bd-7c74-4380-a1fc-f4ef324111a0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _MaterialEnumsClass : IMaterialEnums {
        
        /// <summary>
        /// Hands the COM object an IWBStringTable interface pointer, marshaled in only, and returns
        /// nothing. Any filling or reading of the table happens inside COM. No PreserveSig is set,
        /// so a failing HRESULT from the call is raised as an exception instead of being returned,
        /// and the same holds for every member below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InitializeEnumMaps([System.Runtime.InteropServices.InAttribute()]
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.WBUtils.IWBStringTable pVal);
    }
        
    /// <summary>
    /// Follows the same pattern as the class above: the Guid is the COM class id used when new
    /// _MaterialClass() runs, and the object is driven through IMaterial. Each member's DispId must
    /// match the dispatch id in the COM interface, because late-bound callers invoke members by
    /// that number. The ids here run from 1 to 51, each used exactly once but not in source order.
    /// Moving a member within the file is harmless, but renumbering one breaks dispatch calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("bb11bfc0-80f3-4bc6-9396-265ef451a91c")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _MaterialClass : IMaterial {
        
        /// <summary>
        /// Only a getter is declared, so assigning Properties does not compile. Each read asks the
        /// COM object for its IProperties interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern Melmedex.Common.Interop.ValteFen.IProperties Properties {
            // Uses the same DispId as its property, which is how a dispatch get is matched to
            // property 1.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The getter and setter share DispId 2 and are told apart by the dispatch get or put flag,
        /// not by separate ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern string Name {
            // The marshaler converts the returned BSTR into a managed string.
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The value goes in as a BSTR, and a null string becomes a null BSTR. Whether that is
            // accepted is decided by the COM object.
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Passes vProperty as a VARIANT, so a value boxed into object crosses as the matching
        /// variant type. bstrName goes with it as a BSTR, and the COM object returns an IProperty
        /// interface pointer. The COM side decides what happens on a duplicate name or an
        /// unsupported variant type, and a failed call reaches the caller as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.ValteFen.IProperty addProperty(
                    [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vProperty, 
                    [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName);
        
        /// <summary>
        /// Takes the IProperty to remove as an interface pointer. The jump from DispId 3 to 5 is
        /// there because id 4 belongs to UnitSystemId further down.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void removeProperty(
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.ValteFen.IProperty pVal);
        
        /// <summary>
        /// Looks up a property by vPropertyID, passed as a VARIANT, so callers may box whichever id
        /// type the COM side accepts. vbConditional crosses as a VARIANT_BOOL, the default COM
        /// marshaling for bool, and the COM object decides how it affects a lookup that finds
        /// nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.ValteFen.IProperty getProperty(
                    [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vPropertyID, 
                    [System.Runtime.InteropServices.InAttribute()]
            bool vbConditional);
        
        /// <summary>
        /// vXML travels as a VARIANT. It has no In attribute, but a by-value parameter is passed in
        /// only anyway, so changes the callee makes to the variant itself do not come back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void WriteMatML([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vXML);
        
        /// <summary>
        /// Read-only, and each read fetches the ILibrary interface pointer from the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern Melmedex.Common.Interop.ValteFen.ILibrary Library {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// A read-only unsigned 32-bit value. Storing it in an int needs an explicit cast, and in
        /// an unchecked context any value above int.MaxValue would then wrap to a negative number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern uint ID {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns nothing, and its only argument is an IMaterial passed as an interface pointer.
        /// Any result therefore shows up as a change inside COM, on that object or this one, not as
        /// a return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clone(
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.ValteFen.IMaterial pVal);
        
        /// <summary>
        /// This is a method despite its get_ prefix. It takes MatId as a plain int and pVarSys as a
        /// VARIANT, and returns a BSTR converted to a managed string. The jump from DispId 10 to 12
        /// is there because id 11 belongs to IsLockedBy below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_MelmedexRepresentation(int MatId, 
                    [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVarSys);
        
        /// <summary>
        /// A boolean that can be read and set. It crosses as a VARIANT_BOOL, so the marshaler sends
        /// true as -1 and false as 0, and maps returned values back to bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern bool isSuppressed {
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write text held by the COM object, with the same BSTR marshaling in both directions
        /// as Name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern string Description {
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-write text with the same BSTR marshaling as Name and Description. The getter and
        /// setter share DispId 15.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern string Source {
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This overload of Equals takes IMaterial and is separate from the inherited
        /// Equals(object). C# chooses this COM call when the argument's compile-time type converts
        /// to IMaterial. An argument typed as object resolves to the inherited managed Equals
        /// instead, and the two can give different answers. This overload's result comes from the
        /// COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Equals(
                    [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.ValteFen.IMaterial _BIDL_NAME_0000);
        
        /// <summary>
        /// Read-write BSTR text. The jump from DispId 16 to 19 is there because ids 17 and 18
        /// belong to IsUsedBy and AddToIsLockedBy below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern string NameInSource {
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Setting Dirty is forwarded like any other put, so the wrapper does nothing of its own
        /// when the value changes. Any reaction to the flag happens in COM.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern bool Dirty {
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-only value of type kEDAObjectState. The integer the COM object returns is used as
        /// the enum value unchecked, so a number with no named member still comes through as that
        /// number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern Melmedex.Common.Interop.ValteFen.kEDAObjectState State {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only kEDAClassType value with the same unchecked enum handling as State. The name
        /// Class is a valid identifier because C# reserves only the lowercase keyword.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern Melmedex.Common.Interop.ValteFen.kEDAClassType Class {
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes a VARIANT in the same way as WriteMatML. The call returns nothing, so its effect
        /// is visible only through the object's other members afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ReadMatML([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vXML);
        
        /// <summary>
        /// Takes and returns nothing. Its only effect is inside the COM object, and a failure shows
        /// up only as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();
        
        /// <summary>
        /// iUnitSystem is a plain 32-bit int passed by value, and the COM object decides which
        /// values it accepts. The returned BSTR becomes a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string getBSTRRepresentation(
                    [System.Runtime.InteropServices.InAttribute()]
            int iUnitSystem);
        
        /// <summary>
        /// Has DispId 4 even though it is declared late in the file. Dispatch uses the number, so
        /// its position here does not matter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern int UnitSystemId {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-only IAnsBSTRColl interface pointer. No setter exists, so the shown calls for
        /// changing it are AddToIsLockedBy and RemoveFromIsLockedBy.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl IsLockedBy {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Read-only IAnsBSTRColl interface pointer. Its shown counterparts for changes are
        /// AddToIsUsedBy and RemoveFromIsUsedBy.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl IsUsedBy {
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Forwards pVal as a BSTR and returns nothing. Reading IsLockedBy afterwards is the shown
        /// way to observe any change.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddToIsLockedBy(
                    [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pVal);
        
        /// <summary>
        /// Same shape as AddToIsLockedBy: one BSTR in and nothing returned, here under DispId 26.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddToIsUsedBy(
                    [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pVal);
        
        /// <summary>
        /// The parameter name _BIDL_NAME_0000 does not affect the COM call, which passes arguments
        /// by position. It matters only to a C# caller using named arguments, who must spell it
        /// exactly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveFromIsLockedBy(
                    [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _BIDL_NAME_0000);
        
        /// <summary>
        /// Same shape as RemoveFromIsLockedBy: one BSTR in and nothing returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveFromIsUsedBy(
                    [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _BIDL_NAME_0000);
        
        /// <summary>
        /// Returns an IDispatch pointer typed as object. Callers need a cast to a known interface,
        /// or dynamic, to use it, and calls made through dynamic are resolved late by name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern object ParameterSet {
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Takes the parent IVariable as an interface pointer plus an int creationType, and returns
        /// nothing. In the shown code, GetParameter with the same pParent is the way to fetch what
        /// was created.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CreateParameter(
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IVariable pParent, 
                    int creationType);
        
        /// <summary>
        /// Returns an IDispatch pointer typed as object. If the COM object returns a null pointer,
        /// the caller gets null and should check for it before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetParameter(
                    [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IVariable pParent);
        
        /// <summary>
        /// Takes the parent IVariable as an interface pointer and returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveParameter(
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IVariable pParent);
        
        /// <summary>
        /// Takes only the parameter object as an IDispatch pointer, with no name argument, so the
        /// name applied is decided on the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetParameterName(
                    [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pParameter);
        
        /// <summary>
        /// Passes the parameter object as IDispatch and dValue as a plain double by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetParameterValue(
                    [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pParameter, 
                    [System.Runtime.InteropServices.InAttribute()]
            double dValue);
        
        /// <summary>
        /// Same shape as SetParameterValue, except the second argument is the int lUnitSystem.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetParameterUnits(
                    [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pParameter, 
                    [System.Runtime.InteropServices.InAttribute()]
            int lUnitSystem);
        
        /// <summary>
        /// A read-write bool held in COM that crosses as a VARIANT_BOOL, like isSuppressed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern bool NonLinearEffectOn {
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write bool that crosses as a VARIANT_BOOL. The getter and setter share DispId 37.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        public virtual extern bool PolarizationDirPosX {
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Unlike the sibling representation methods, this one takes MatName as a BSTR string
        /// instead of an int id. pVarSys is passed as a VARIANT, and a BSTR is returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_AbaqusRepresentation(
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string MatName, 
                    [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVarSys);
        
        /// <summary>
        /// Same shape as get_MelmedexRepresentation: int MatId, pVarSys as a VARIANT, and a BSTR
        /// result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_NastranRepresentation(int MatId, 
                    [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVarSys);
        
        /// <summary>
        /// Returns a bool and also fills bsMessage through an out BSTR. The marshaler turns the
        /// BSTR the COM object allocates into a managed string and frees it. AnalysisBits is an
        /// unsigned 32-bit value, and vbIsLinked crosses as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsComplete(
                    [System.Runtime.InteropServices.InAttribute()]
            uint AnalysisBits, 
                    [System.Runtime.InteropServices.InAttribute()]
            bool vbIsLinked, 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string bsMessage);
        
        /// <summary>
        /// Same result pattern as IsComplete, a bool plus an out message, but without the
        /// vbIsLinked argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsNonLinear(
                    [System.Runtime.InteropServices.InAttribute()]
            uint AnalysisBits, 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string bsMessage);
        
        /// <summary>
        /// Returns a double computed by the COM object. eVarType crosses as its underlying integer,
        /// pVarSys as a VARIANT, and PrimaryIndVal as a double. The In attribute on Values applies
        /// to the IAnsDoubleColl pointer, not to the collection it points to, which the COM side
        /// can still call into.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double getInterpolatedValue(
                    [System.Runtime.InteropServices.InAttribute()]
            Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType eVarType, 
                    [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVarSys, 
                    [System.Runtime.InteropServices.InAttribute()]
            double PrimaryIndVal, 
                    [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl Values);
        
        /// <summary>
        /// Takes a single int and returns nothing. Results appear only in the object's state
        /// afterwards, or as an exception if the call fails.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void convertTotalStrainToPlasticStrain(
                    [System.Runtime.InteropServices.InAttribute()]
            int lMaterialPropertyType);
        
        /// <summary>
        /// Returns nothing and reports only through its arguments. bsMessage is an out BSTR. pVal
        /// is ref, so its current value is sent in as a VARIANT_BOOL and the COM object's value is
        /// copied back after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsLicensed(
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string bsMessage, 
                    ref bool pVal);
        
        /// <summary>
        /// Same shape as get_MelmedexRepresentation and get_NastranRepresentation: int MatId,
        /// VARIANT pVarSys, and a BSTR result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_MelmedexGasketRepresentation(int MatId, 
                    [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVarSys);
        
        /// <summary>
        /// A read-write bool that crosses as a VARIANT_BOOL. Its meaning and how it is kept in step
        /// with the data are handled in COM.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern bool DataInSource {
            [System.Runtime.InteropServices.DispIdAttribute(46)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(46)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write bool that crosses as a VARIANT_BOOL, under DispId 47.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        public virtual extern bool DataMatchesSource {
            [System.Runtime.InteropServices.DispIdAttribute(47)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(47)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Takes no arguments and returns the COM object's bool answer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsGasket();
        
        /// <summary>
        /// Takes and returns nothing. Any clearing happens inside the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        /// <summary>
        /// A read-write bool that crosses as a VARIANT_BOOL. The getter and setter share DispId 50.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        public virtual extern bool ThermalExpansionEffectOn {
            [System.Runtime.InteropServices.DispIdAttribute(50)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(50)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-only IAnsDelegate interface pointer, and the last dispatch id, 51. No setter
        /// exists, so callers work with the returned object rather than assigning a new one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnNotifyChange {
            [System.Runtime.InteropServices.DispIdAttribute(51)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
}
