/*
 * Declares a creatable COM class for report settings that implements IDSReportSettingsAuto.
 * Constructing it activates the coclass named by its CLSID, and each property access becomes a
 * call on that interface. Most members are read-write flags, integers and strings whose get and
 * put accessors share one dispatch ID, while ID and Class are get-only. The tag members reuse
 * DispIds 10002 to 10006 exactly as the remote point group class does, so late-bound code
 * addresses tags the same way on both objects. No member has a managed body: the runtime does the
 * marshaling and turns failing HRESULTs into exceptions.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Because of ComImportAttribute, the runtime creates the COM object on construction and holds
    /// it in a runtime callable wrapper. The class declares no fields, so all state lives in the
    /// COM object.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [global::System.Runtime.InteropServices.GuidAttribute("119e164f-63ef-4802-82c5-c66530d69837")]
    public class _DSReportSettingsAutoClass : Melmedex.Common.Interop.DSObjectsAuto.IDSReportSettingsAuto
    {
        /// <summary>
        /// Name is a read-write BSTR with DispId 1, the same ID the remote point group class uses
        /// for its own Name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name
        {
            // The returned BSTR is converted to a managed string by the marshaler.
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // A null managed string is sent as a null BSTR, and the In attribute keeps the value
            // one-way.
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ID has only a getter, so it cannot be assigned from managed code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Class is a get-only raw integer with no enum mapping applied.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IncludeTitlePage is the first of nine boolean settings with DispIds 10 to 18. Each has a
        /// getter and a setter that carry the property's ID. Removing the ID from one accessor
        /// would break late-bound get or put for that property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern bool IncludeTitlePage
        {
            // In COM calls bool is marshaled as VARIANT_BOOL, so true travels as -1 and false as
            // 0.
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The In attribute makes the value flow one way: it is sent to the COM object and
            // nothing is copied back after the call.
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Setting IncludeCustomLogo issues only the put for DispId 11 and touches no other managed
        /// property. In particular, CustomLogoURL is not set by it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern bool IncludeCustomLogo
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// IncludeDSLogo is a separate flag from IncludeCustomLogo, with its own DispId 12, so each
        /// one needs its own call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern bool IncludeDSLogo
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// IncludeSummary and IncludeIntro (DispIds 13 and 14) are independent puts, so changing
        /// both costs two COM calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern bool IncludeSummary
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern bool IncludeIntro
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// IncludeGlossary and IncludePackingList follow the same get and put pattern with DispIds
        /// 15 and 16.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern bool IncludeGlossary
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern bool IncludePackingList
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(16)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(16)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// IncludeFigures uses DispId 17. It is a flag on this settings object only and holds no
        /// reference to any Figures collection.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern bool IncludeFigures
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(17)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(17)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// InsertPageBreak closes the boolean block at DispId 18, and the next DispId, 19, starts
        /// the integers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern bool InsertPageBreak
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ImageType, ImageHeight, ImageWidth and ImageSize are plain 32-bit integers with DispIds
        /// 19 to 22. Managed code enforces no range or unit, so any int, including zero or a
        /// negative value, is sent as is.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern int ImageType
        {
            // The getter returns whatever integer the COM object reports, with no conversion.
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The value is passed in only, and no managed check happens before the COM call.
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Height and width are separate puts, so updating both takes two COM calls, and in between
        /// the object holds only one of the new values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern int ImageHeight
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(20)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(20)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ImageWidth uses DispId 21. No managed code ties it to ImageHeight or scales one from the
        /// other.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern int ImageWidth
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(21)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(21)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Setting ImageSize sends only DispId 22, and nothing on the managed side links it to
        /// ImageHeight or ImageWidth.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern int ImageSize
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(22)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(22)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The string settings with DispIds 23, 24, 26 and 27 all travel as BSTR in both
        /// directions. The managed side does not parse or validate their contents.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern string CustomLogoURL
        {
            // The returned BSTR becomes a managed string, and a null BSTR comes back as null.
            [global::System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // In and BStr on the setter mean the string is marshaled to the COM object only.
            [global::System.Runtime.InteropServices.DispIdAttribute(23)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// IDsInUse is a single string rather than a collection, so any structure inside it must be
        /// agreed between the caller and the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern string IDsInUse
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(24)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writing IDsInUse replaces the whole string in one put. There is no per-item add or
            // remove.
            [global::System.Runtime.InteropServices.DispIdAttribute(24)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ReportViewed is the only boolean outside the 10 to 18 block. Its DispId 25 sits between
        /// the string properties.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern bool ReportViewed
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(25)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(25)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ModelIds, like IDsInUse, is one BSTR with no managed parsing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern string ModelIds
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(26)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(26)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// AllEnvIdsForLastReport is a read-write BSTR with DispId 27.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern string AllEnvIdsForLastReport
        {
            // The getter converts the BSTR to a managed string and performs no splitting.
            [global::System.Runtime.InteropServices.DispIdAttribute(27)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter sends the whole string in one call, marked In so nothing is copied back.
            [global::System.Runtime.InteropServices.DispIdAttribute(27)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// get_Tag and set_Tag are the two halves of indexed property 10006, declared as methods
        /// because C# cannot name an indexed property. The uint index wraps if cast from a negative
        /// int, so -1 becomes 4294967295.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_Tag([global::System.Runtime.InteropServices.InAttribute()] uint index);
        
        /// <summary>
        /// set_Tag must keep DispId 10006, matching get_Tag, so that late-bound put and get reach
        /// the same property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([global::System.Runtime.InteropServices.InAttribute()] uint index, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag passes one BSTR in and returns nothing. Any rejection shows up only as an
        /// exception from a failing HRESULT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10003)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// RemoveTag identifies the tag by its string value rather than by index, so callers
        /// holding an index must first read the string with get_Tag.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10004)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// This is a parameterized property getter, DispId 10005, keyed by tag string. Its bool
        /// result arrives as a VARIANT_BOOL and is converted by the marshaler.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10005)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// Each read of TagCount is a COM call, so a loop that checks it on every pass calls into
        /// COM each time unless it is copied to a local. As a uint it cannot be negative.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
        public virtual extern uint TagCount
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
