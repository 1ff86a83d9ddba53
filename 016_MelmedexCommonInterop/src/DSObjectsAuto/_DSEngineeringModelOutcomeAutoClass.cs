/*
 * Declares a managed wrapper for the COM coclass whose GUID is on the class, so creating an
 * instance asks COM for that registered object. Each extern InternalCall member is routed by the
 * runtime into the object through the IDSEngineeringModelOutcomeAuto interface. The first members
 * match the operation wrapper's name, ID, class, parent, children, state and tag members, with the
 * same DispIds. The rest expose the outcome's type, text, suppression and status, plus grouped
 * settings flattened into underscore names such as Performance_ElapsedTime, Scope_Pattern,
 * FailureInfo_WBFailureCode and Enclosure_ExternalMethod. No member keeps managed state: every
 * read goes to the COM object, and a failing HRESULT becomes an exception.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System.Runtime.InteropServices;
    
    
    /// <summary>DSEngineeringModelOutcomeAuto Coclass wrapper class</summary>
    [System.Runtime.InteropServices.GuidAttribute("9EE72375-C788-45AF-A10B-C3900B96165A")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _DSEngineeringModelOutcomeAutoClass : IDSEngineeringModelOutcomeAuto {
        /// <summary>Name - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name {
            // Both accessors keep DispId 1, the identifier the operation wrapper also uses for
            // Name. Late-bound code can therefore read Name from either object with the same
            // DispId.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The string is copied into a BSTR for the call only. A null string is sent as a null
            // BSTR, and the COM object decides how to treat it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>ID - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID {
            // ID has only a getter, so it cannot be assigned through this wrapper.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        /// <summary>Class - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class {
            // Class is an untyped int, and nothing here validates its values.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        /// <summary>Parent - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object Parent {
            // Parent is an IDispatch reference returned as object. Cast it to the interface you
            // need; a wrong type fails at the cast, not here.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>Children - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Children {
            // Children is also an untyped IDispatch reference that must be cast before it is
            // enumerated or indexed.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>State - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            // State uses DispId 7, as in the operation wrapper. No member uses 6, so DispIds
            // cannot be derived by counting.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        
        /// <summary>Tag - Property</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In()] uint index);

        /// <summary>Tag - Property</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>AddTag - Method</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        public virtual extern void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>RemoveTag - Method</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        public virtual extern void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>IsTagInUse - Property</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        public virtual extern bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>TagCount - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        public virtual extern uint TagCount {
            // TagCount and the tag members use DispIds 10002 to 10006, the same numbers as in the
            // operation wrapper. The count is unsigned, so check it before converting to int.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }
        
        /// <summary>OutcomeType - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.EngineeringModelOutcomeType OutcomeType {
            // OutcomeType is the EngineeringModelOutcomeType enum, the same type the operation
            // wrapper's AddMaestroOutcome takes. It is marshalled as its underlying integer.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
            // The setter uses DispId 10, the number the operation wrapper gives OperationType. A
            // DispId has meaning only within one interface, so 10 names different properties on
            // the two objects.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [param: In()]
            set;
        }
        
        /// <summary>OutcomeString - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern string OutcomeString {
            // OutcomeString uses DispId 11, while OperationString uses 12. From here the two
            // wrappers differ by one: Suppressed is 12 here against 13 there, and Status is 13
            // against 14.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The value crosses as a temporary BSTR and is passed in only.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>Suppressed - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern bool Suppressed {
            // Suppressed is a bool with default VARIANT_BOOL marshalling, where native true is -1
            // and arrives as managed true.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
            // Setting this flag is a single call to the COM object. get_Outcomes on the operation
            // wrapper takes its own bool argument, and the wrapper applies no filtering itself.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: In()]
            set;
        }
        
        /// <summary>Status - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.EngineeringModelObjectStatusType Status {
            // Status uses the same EngineeringModelObjectStatusType enum as the operation
            // wrapper's Status, but through DispId 13 instead of 14.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
            // The new enum value is passed in only, with no range check in the wrapper.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: In()]
            set;
        }
        
        /// <summary>Performance.ElapsedTime - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern double Performance_ElapsedTime {
            // C# identifiers cannot contain a dot, so the summary's Performance.ElapsedTime is
            // spelled with an underscore here. The value is a double with DispId 14, and no unit
            // is stated in this code.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            get;
            // The wrapper does no range check, so any double, including a negative value or NaN,
            // is passed to the COM object as given.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [param: In()]
            set;
        }
        
        /// <summary>Performance.PeakProcessMemory - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern double Performance_PeakProcessMemory {
            // PeakProcessMemory is a double under DispId 15. The three Performance members take
            // the consecutive DispIds 14, 15 and 16.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            get;
            // The wrapper does not relate peak to final memory. For example, setting this to 100
            // and Performance_FinalProcessMemory to 200 is accepted here, and only the COM object
            // could reject it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [param: In()]
            set;
        }
        
        /// <summary>Performance.FinalProcessMemory - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern double Performance_FinalProcessMemory {
            // FinalProcessMemory uses DispId 16, the last of the Performance group.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            get;
            // The setter sends the double in only, unchecked.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [param: In()]
            set;
        }
        
        /// <summary>Scope.Method - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern string Scope_Method {
            // Scope_Method opens the Scope group, which uses DispIds 17 to 19. All three members
            // are BSTR strings.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The method text is copied into a BSTR for the call; the wrapper neither parses nor
            // validates it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>Scope.Pattern - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern string Scope_Pattern {
            // Scope_Pattern is a plain string. Any pattern syntax is interpreted by the COM
            // object, not here.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // A null or empty pattern goes across unchanged, as a null or empty BSTR.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>Scope.MaterialPointName - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern string Scope_MaterialPointName {
            // Scope_MaterialPointName uses DispId 19, the last of the Scope group.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The name is passed in only and not checked against any list in this wrapper.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>SizeField.Name - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern string SizeField_Name {
            // SizeField_Name is the only member of its group and uses DispId 20.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter copies the string into a BSTR for the call.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>FailureInfo.Initialized - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern bool FailureInfo_Initialized {
            // FailureInfo_Initialized opens the FailureInfo group, DispIds 21 to 24. It is a bool
            // with default VARIANT_BOOL marshalling.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            get;
            // Each FailureInfo member is set by its own call. Setting a failure code here does not
            // set Initialized, and setting Initialized does not clear the codes.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [param: In()]
            set;
        }
        
        /// <summary>FailureInfo.FMFailureCode - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern string FailureInfo_FMFailureCode {
            // FailureInfo_FMFailureCode is typed as a string, not a number, so compare it as text.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The code is copied into a BSTR and passed in only.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>FailureInfo.PrimeMeshFailureCode - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern string FailureInfo_PrimeMeshFailureCode {
            // FailureInfo_PrimeMeshFailureCode uses DispId 23 and is also a string.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter sends the string in only, with no format check.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>FailureInfo.WBFailureCode - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern string FailureInfo_WBFailureCode {
            // FailureInfo_WBFailureCode uses DispId 24, the last of the FailureInfo group.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // As with the other codes, the value is not validated before the call.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>Enclosure.InternalMethod - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern string Enclosure_InternalMethod {
            // The Enclosure group holds two method and pattern pairs, internal and external, under
            // DispIds 25 to 28.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The internal method string is passed in only as a BSTR.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>Enclosure.InternalPattern - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern string Enclosure_InternalPattern {
            // Enclosure_InternalPattern pairs with Enclosure_InternalMethod, though the wrapper
            // enforces no link between them.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The pattern is copied into a BSTR for the call and not parsed here.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>Enclosure.ExternalMethod - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern string Enclosure_ExternalMethod {
            // Enclosure_ExternalMethod uses DispId 27 and mirrors the internal method property.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // Setting the external method does not touch the internal pair in this wrapper.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>Enclosure.ExternalPattern - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern string Enclosure_ExternalPattern {
            // Enclosure_ExternalPattern has DispId 28, the highest below the tag range. A new
            // member needs an unused number, such as one from 29 to 10001.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter sends the pattern in only, as a temporary BSTR.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
