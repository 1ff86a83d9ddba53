/*
 * Exposes creatable COM classes to managed code. Each class carries a CLSID and declares no
 * bodies; the runtime forwards every member call through the interface the class implements to the
 * COM object that is created when the class is instantiated. The types form a tree: a category
 * reaches its group collection through PreferencesGroups, that collection yields groups through
 * Item or enumeration, and each group reaches its preference collection through Preferences, whose
 * Item returns single IWBPreference objects. The script error class stands apart and holds
 * position, code and text fields for one error. Strings cross the boundary as BSTRs and object
 * references as COM interface pointers, so values are converted on every get and set rather than
 * cached on the managed side.
 */
namespace Melmedex.Common.Interop.WBUtils
{
    using Melmedex.Common.Interop.Preferences;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Preferences Category class
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("ded38f16-ed65-44dd-b9a2-db73f62c49aa")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBPreferencesCategoryClass : IWBPreferencesCategory
    {
        
        /// <summary>
        /// Returns the category's group collection, and the setter replaces it with another
        /// IWBPreferencesGroups object; DispId 1 is the number late-bound callers use to reach this
        /// property through IDispatch.
        /// </summary>
        [DispId(1)]
        public virtual extern IWBPreferencesGroups PreferencesGroups
        {
            // Marshaling as Interface means the getter returns a runtime callable wrapper around
            // the COM object, not a managed copy of the collection, so changes made through it act
            // on the COM side.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            // [In] marks the value as flowing only toward the COM object: the interface pointer is
            // passed and nothing is marshaled back to the caller.
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            set;
        }
        
        /// <summary>
        /// Each string property converts the managed string to a BSTR on set and builds a new
        /// managed string from the returned BSTR on get; a null string crosses as a null BSTR.
        /// </summary>
        [DispId(2)]
        public virtual extern string Owner
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            set;
        }
        
        /// <summary>
        /// The path is handed to the COM object as plain text; nothing on the managed side checks
        /// it before the call.
        /// </summary>
        [DispId(3)]
        public virtual extern string PrefFilePath
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            set;
        }
        
        [DispId(4)]
        public virtual extern string DisplayName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            set;
        }
        
        [DispId(5)]
        public virtual extern string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            set;
        }
        
        /// <summary>
        /// Typed as a 32-bit int with no marshaling attribute, so the value passes unchanged in
        /// both directions and callers compare numbers rather than a bool.
        /// </summary>
        [DispId(6)]
        public virtual extern int Hide
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            set;
        }
        
        [DispId(7)]
        public virtual extern string Icon
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            set;
        }
        
        [DispId(8)]
        public virtual extern string VisibleName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            set;
        }
        
        [DispId(9)]
        public virtual extern string InternalID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            set;
        }
        
        /// <summary>
        /// Like Hide, an int passed through unchanged; no conversion to bool happens in this
        /// declaration.
        /// </summary>
        [DispId(10)]
        public virtual extern int IsUnSupported
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            set;
        }
    }
    
    /// <summary>
    /// Preferences class
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("df67ca24-2971-49ad-86f6-8a18424f6be6")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBPreferencesClass : IWBPreferences, IEnumerable
    {
        
        /// <summary>
        /// Declares only a getter, so the count is read from the COM object on each access and
        /// cannot be assigned from managed code.
        /// </summary>
        [DispId(1)]
        public virtual extern int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// DispId 0 makes Item the default member for late-bound callers. The index is a VARIANT
        /// (UnmanagedType.Struct on an object) passed by reference, so it can hold whatever index
        /// type the COM side accepts, and callers must pass a variable, which the call may
        /// overwrite.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        public virtual extern IWBPreference Item([In()] [MarshalAs(UnmanagedType.Struct)] ref object i_pvntIndex);
        
        /// <summary>
        /// DispId -4 is the standard new-enum identifier. The custom marshaler wraps the
        /// IEnumVARIANT that the COM object returns in a managed IEnumerator, and this is what lets
        /// foreach walk the collection through IEnumerable. The marshaler type is resolved by
        /// assembly name at run time, so that assembly must be loadable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Takes no arguments and returns the new preference as an interface pointer, so any values
        /// for it have to be set through the returned object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern IWBPreference Add();
        
        /// <summary>
        /// Unlike Item, the index here is a VARIANT passed by value, so a literal can be passed and
        /// nothing is written back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Remove([In()] [MarshalAs(UnmanagedType.Struct)] object vtIndex);
        
        /// <summary>
        /// Has no parameters and no result, so failure shows up only as an exception, which the
        /// runtime raises from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Clear();
    }
    
    /// <summary>
    /// Preferences Group class
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("55f58a19-c2bf-4f57-ae83-154032db9dc4")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBPreferencesGroupClass : IWBPreferencesGroup
    {
        
        /// <summary>
        /// Group DispIds are numbered on their own: Name is 1 here but 5 on the category class, so
        /// late-bound code must use the numbers of the class it actually holds.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            set;
        }
        
        /// <summary>
        /// Links a group to its preference collection. Setting it swaps in another IWBPreferences
        /// object, and getting it returns a wrapper over whatever the COM object currently holds.
        /// </summary>
        [DispId(2)]
        public virtual extern IWBPreferences Preferences
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            set;
        }
        
        [DispId(3)]
        public virtual extern string NonTranslatableName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            set;
        }
        
        [DispId(4)]
        public virtual extern string DisplayName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            set;
        }
        
        [DispId(5)]
        public virtual extern string DisplayIf
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            set;
        }
        
        [DispId(6)]
        public virtual extern string VisibleName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            set;
        }
        
        [DispId(7)]
        public virtual extern string InternalID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            set;
        }
        
        [DispId(8)]
        public virtual extern string XMLTag
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            set;
        }
    }
    
    /// <summary>
    /// Preferences Groups class
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("e58d06ee-dda2-4ae4-a50f-ff52ca514470")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBPreferencesGroupsClass : IWBPreferencesGroups, IEnumerable
    {
        
        /// <summary>
        /// Follows the same pattern as the preference collection: read-only and fetched from the
        /// COM object on each access.
        /// </summary>
        [DispId(1)]
        public virtual extern int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// Returns groups rather than preferences; as in the preference collection, the VARIANT
        /// index is passed by reference, so it needs a variable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        public virtual extern IWBPreferencesGroup Item([In()] [MarshalAs(UnmanagedType.Struct)] ref object i_pvntIndex);
        
        /// <summary>
        /// Elements come out of the enumerator as object, so a foreach typed as IWBPreferencesGroup
        /// casts each element.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Creates and returns a new group. This collection declares no Remove, so through this
        /// class groups can only be taken out all at once with Clear.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern IWBPreferencesGroup Add();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Clear();
    }
    
    /// <summary>
    /// Script error information class
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("e33f4735-9d6b-46da-80df-98c3cccccb16")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBScriptErrorInfoClass : IWBScriptErrorInfo
    {
        
        /// <summary>
        /// C# long is 64-bit, so the error's numeric fields marshal as 64-bit integers. The setters
        /// carry no [In], which changes nothing because by-value parameters marshal inward only.
        /// </summary>
        [DispId(1)]
        public virtual extern long LineNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            set;
        }
        
        [DispId(2)]
        public virtual extern long CharacterPosition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            set;
        }
        
        /// <summary>
        /// A plain 64-bit value stored on the COM object; setting it to a nonzero value raises no
        /// exception and triggers no HRESULT translation.
        /// </summary>
        [DispId(3)]
        public virtual extern long ErrorCode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            set;
        }
        
        /// <summary>
        /// Source, Description, ErrorLine and ErrorMessage are four separate strings on the COM
        /// object, and setting one leaves the others as they were.
        /// </summary>
        [DispId(4)]
        public virtual extern string Source
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            set;
        }
        
        [DispId(5)]
        public virtual extern string Description
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            set;
        }
        
        /// <summary>
        /// Holds the error's line as text, while LineNumber holds its number; the two are read and
        /// written independently.
        /// </summary>
        [DispId(6)]
        public virtual extern string ErrorLine
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            set;
        }
        
        [DispId(7)]
        public virtual extern string ErrorMessage
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            set;
        }
    }
}
