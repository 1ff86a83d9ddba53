/*
 * Declares three COM-imported classes whose members have no managed bodies. Creating one with new
 * asks COM for the object registered under the class GUID, and the runtime forwards every member
 * call to that object. Strings cross as BSTRs, object values as VARIANTs and interface results as
 * runtime-callable wrappers. The manager class hands out the other kinds: PreferencesCategories
 * returns the collection interface that _WBPreferencesCategoriesClass implements, and
 * get_PreferenceItem returns IWBPreference, the interface _WBPreferenceClass implements. No state
 * is kept on the managed side, so each property read or write is a separate call into the COM
 * object, and a failing HRESULT comes back as an exception.
 */
using Melmedex.Common.Interop.Preferences;

namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// ComImport together with Guid makes new _WBPreferenceClass() activate the COM class
    /// registered under that GUID; if nothing is registered, construction throws a COMException.
    /// TypeLibType 2 is TypeLibTypeFlags.FCanCreate. ClassInterface 0 is ClassInterfaceType.None,
    /// so no extra class interface is produced and members are reached through IWBPreference.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("59d65a38-687a-4762-bc3e-d6ebf5487ced")]
    public class _WBPreferenceClass : IWBPreference
    {
        /// <summary>
        /// Each property is a pair of extern accessors carrying the same DispId as the property.
        /// That number must match the one the COM type library assigns, because dispatch callers
        /// find members by DispId and not by name; changing it sends the call to a different
        /// member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            // InternalCall on an extern accessor leaves the body to the runtime, which turns the
            // call into a COM call. A returned BSTR is copied into a managed string and then
            // freed, so the caller owns only the managed copy.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // [In] makes marshaling one-way, from caller to COM. The managed string is copied into
            // a temporary BSTR for the call and freed afterwards, and a null string goes across as
            // a null BSTR.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Same BSTR get/set pattern as Name, bound to DispId 2; the two properties are independent
        /// calls with no shared managed state.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern string GroupName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// UnmanagedType.Struct on an object means VARIANT. Setting an int sends VT_I4, a string
        /// VT_BSTR, a double VT_R8, a bool VT_BOOL and null VT_EMPTY. Reading returns the boxed
        /// managed type matching whatever VARIANT type the COM side stored, so callers must check
        /// or cast the result instead of assuming a type.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern object Value
        {
            // The returned VARIANT is converted to a boxed managed value; VT_EMPTY comes back as
            // null, so a cast without a null check can fail.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            // The managed type of the value chosen here decides the VARIANT type the COM object
            // receives. For example, 5 goes as VT_I4, but 5.0 goes as VT_R8.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// There is no MarshalAs here, so WBPreferenceType crosses as its underlying integer. A
        /// value the COM side returns outside the declared members still arrives as that enum type,
        /// just without a named constant.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern WBPreferenceType PreferenceType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            get;
            // The enum setter passes the underlying integer straight through; nothing on the
            // managed side checks that it is a defined member.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// BStr string property at DispId 5, marshaled the same way as Name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern string GroupTitle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// BStr string property at DispId 6; an empty managed string and null reach COM as
        /// different BSTRs, an empty one versus a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern string DefaultFileName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A double maps directly to the COM double type with no conversion. MinValue, MaxValue and
        /// Increment are separate calls, and this class does not check that MinValue is at most
        /// MaxValue.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern double MinValue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read and written independently of MinValue; any ordering rule between the two is left to
        /// the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern double MaxValue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// String property at DispId 9 with the usual in-only BSTR setter and freed-after-copy
        /// getter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern string UnitString
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Only a setter is declared, so C# code cannot read this value back through this class.
        /// EnumStrings and EnumStringsNonLocalized are declared the same way.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern string EnumValues
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Write-only like EnumValues. It is a separate DispId, so setting one of the two does not
        /// set the other from the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern string EnumStrings
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// BStr string property at DispId 12, read and written with separate calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern string PreferenceID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Declared as a method at DispId 13 rather than a property, so it is invoked as a dispatch
        /// method call. It takes nothing and returns nothing to managed code, and failures surface
        /// only as exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern void ClearEnumLists();

        /// <summary>
        /// A parameterized getter written as a plain method, because C# cannot declare a property
        /// with arguments under its own name; the get_ prefix follows the COM property-get form.
        /// The string goes in as an in-only BSTR and the COM object returns an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern int get_ValueOf([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsVal);

        /// <summary>
        /// BStr string property at DispId 15, independent of Name at DispId 1.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        public virtual extern string NonTranslatableName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(15)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(15)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// String property at DispId 16 with the standard BSTR marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        public virtual extern string Source
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Declared as int, not bool, so the raw 32-bit value from COM is passed through unchanged
        /// and callers do their own comparison. Hidden is declared the same way.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        public virtual extern int Locked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(17)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(17)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// BStr string property at DispId 18.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        public virtual extern string VisibleName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(18)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(18)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// BStr string property at DispId 19.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        public virtual extern string InternalID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(19)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(19)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// BStr string property at DispId 20.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        public virtual extern string XMLTag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(20)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(20)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// BStr string property at DispId 21.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        public virtual extern string GroupVisibleName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(21)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(21)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// BStr string property at DispId 22.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        public virtual extern string GroupXMLTag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(22)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(22)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// int property at DispId 23; as with Locked, the raw integer is handed back without
        /// conversion to bool.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        public virtual extern int Hidden
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(23)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(23)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Write-only, with a setter and no getter, so the list it sets cannot be read back through
        /// this class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        public virtual extern string EnumStringsNonLocalized
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(24)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Same shape as get_ValueOf, but it is a separate member at DispId 25: an input-only BSTR
        /// goes in and an int comes back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(25)]
        public virtual extern int get_ValueOfNonLocalized([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsVal);

        /// <summary>
        /// Declared as bool, unlike Locked and Hidden, so the runtime converts between the COM
        /// boolean and a managed bool.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern bool SupportedOnWindows
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(26)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(26)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Bool property at DispId 27, read and written independently of SupportedOnWindows.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern bool SupportedOnLinux
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(27)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(27)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Double property at DispId 28, passed without conversion like MinValue and MaxValue.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern double Increment
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(28)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(28)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
    }

    /// <summary>
    /// Same activation setup as _WBPreferenceClass, with its own CLSID: new
    /// _WBPreferenceManagerClass() activates the registered COM class, and the members are reached
    /// through IWBPreferenceManager.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("fa47bcbf-7340-4dc5-8206-a5707d99c084")]
    public class _WBPreferenceManagerClass : IWBPreferenceManager
    {
        /// <summary>
        /// Get-only. UnmanagedType.Interface returns the COM interface pointer wrapped as
        /// IWBPreferencesCategories, the interface _WBPreferencesCategoriesClass implements. Each
        /// read is a fresh COM call, so callers that need the collection repeatedly can hold on to
        /// the reference.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern IWBPreferencesCategories PreferencesCategories
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Takes no arguments; it reports a failing HRESULT as an exception rather than through a
        /// return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern void Save();

        /// <summary>
        /// get_Preference and set_Preference share DispId 3 because they are the get and put halves
        /// of one COM property indexed by a query string; C# has no named indexed properties, so
        /// the pair appears as two methods. The result is a VARIANT converted to a boxed managed
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Preference([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsQueryString);

        /// <summary>
        /// This is the put half of DispId 3. The query string goes in as a BSTR, and vtValue goes
        /// as a VARIANT whose type comes from the managed type passed, so an int and a double
        /// holding the same number reach COM differently.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern void set_Preference([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsQueryString, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vtValue);

        /// <summary>
        /// The return is marshaled as IDispatch into a plain object. It has no typed interface
        /// here, so callers reach its members through dynamic or reflection-based late binding.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object get_PreferenceList([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsQueryString);

        /// <summary>
        /// Parameterless call at DispId 5 with no managed result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern void Restore();

        /// <summary>
        /// Parameterless call at DispId 6, distinct from Restore at DispId 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern void RestoreDefault();

        /// <summary>
        /// Both strings go in as in-only BSTRs in the order path first, owner name second; swapping
        /// the arguments still compiles because both are strings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern void Load([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsPrefPath, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsOwnerAppName);

        /// <summary>
        /// Each of these typed getters takes a query string and returns the COM interface wrapped
        /// for managed use. A null interface pointer from COM arrives as null, so callers should
        /// check the result before use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBPreferences get_Preferences([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsQueryString);

        /// <summary>
        /// Returns IWBPreference, so the item's fields are read and written through the same
        /// members _WBPreferenceClass declares.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBPreference get_PreferenceItem([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsQueryString);

        /// <summary>
        /// Query-string lookup like get_Preferences, but typed as IWBPreferencesGroup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBPreferencesGroup get_PreferencesGroup([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsQueryString);

        /// <summary>
        /// Get-only, with the result marshaled as IDispatch into an untyped object that needs late
        /// binding to use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern object OnPreferencesChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Parameterless call at DispId 12 with no managed result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern void Cancel();
    }

    /// <summary>
    /// Implements System.Collections.IEnumerable alongside the COM interface, so foreach over an
    /// instance works through GetEnumerator below. Activation follows the same CLSID rules as the
    /// other two classes.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("6bbaa2c9-b72c-40fc-94ff-95f585d65bd7")]
    public class _WBPreferencesCategoriesClass : IWBPreferencesCategories, System.Collections.IEnumerable
    {
        /// <summary>
        /// Get-only int read from the COM object on every access; caching it across Add or Clear
        /// calls can leave it stale.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
        }

        /// <summary>
        /// DispId 0 is DISPID_VALUE, the COM default member, so this is the collection's indexer.
        /// The index is a VARIANT passed by ref, so callers must supply a variable of type object
        /// rather than a literal; [In] keeps changes from being copied back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBPreferencesCategory Item([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvntIndex);

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The EnumeratorToEnumVariantMarshaler wraps the COM
        /// IEnumVARIANT in a managed IEnumerator, which is what lets foreach work. Each element
        /// comes back as object and has to be cast to the category interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Both strings go in as in-only BSTRs, owner name before file path. The call returns the
        /// added category as an interface wrapper, so callers can use it without a second lookup
        /// through Item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBPreferencesCategory Add([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsOwnerName, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsPrefFilePath);

        /// <summary>
        /// Parameterless call at DispId 3; a Count read earlier is not updated on the managed side
        /// after this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern void Clear();
    }
}
