#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBControls
{
    using System = global::System;

    #region IWBMenuBars
    /// <summary>
    /// IWBMenuBars is a dual interface: its vtable starts with the three IUnknown and four
    /// IDispatch slots, then one slot per accessor or method below, in order. The GUID is the
    /// interface ID the runtime asks for via QueryInterface when a COM object is cast to this type,
    /// so the cast throws InvalidCastException if the object does not expose it. Deriving from
    /// IEnumerable is what lets C# foreach over the collection.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("d5c3d305-e08f-4665-ae11-3350c3313663")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IWBMenuBars : global::System.Collections.IEnumerable
    {
        /// <summary>
        /// Count has only a getter, so it takes a single vtable slot; DispId 1 is the number
        /// late-bound callers use for the same property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        int Count
        {
            // InternalCall together with ComImport tells the runtime to supply the body, so there
            // is no managed implementation to step into; the call goes straight to the COM object.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        /// <summary>
        /// Item carries DispId 0, the default member, so late-bound clients can index the
        /// collection directly, as in bars(i). The index crosses as a VARIANT
        /// (UnmanagedType.Struct), so an int, a string or any other value the runtime can wrap is
        /// passed with its kind intact; which kinds and which range are accepted is decided by the
        /// COM object, and a failure HRESULT comes back as a COMException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(0)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        IWBMenuBar Item([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object i_vntIndex);
        /// <summary>
        /// DispId -4 is the standard new-enumerator slot, which returns an IEnumVARIANT. The custom
        /// marshaler wraps that native enumerator in a managed IEnumerator, and the new modifier
        /// hides IEnumerable.GetEnumerator so foreach binds to this declaration and its marshaling.
        /// Each element arrives as object and must be cast to IWBMenuBar by the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalCookie = "", MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshal" +
            "er, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f1" +
            "1d50a3a")]
        new global::System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Add sends the name as a BSTR and returns the resulting IWBMenuBar interface pointer; a
        /// null string goes across as a null BSTR, and whether empty or repeated names are rejected
        /// is up to the COM object, with any failure surfacing as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        IWBMenuBar Add([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string i_bstrName);
        /// <summary>
        /// Remove takes the same VARIANT index form as Item and returns void, so success is
        /// signalled only by the absence of an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        void Remove([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object i_vntIndex);
    }
    #endregion

    #region IWBMenuItem
    /// <summary>
    /// IWBMenuItem exposes sixteen members with DispIds 1 through 16 in declaration order; the
    /// vtable follows the same order, and each read-write property takes a getter slot followed by
    /// a setter slot.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("f543ec75-2c02-467d-8203-68ef80f4cab5")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IWBMenuItem
    {
        /// <summary>
        /// Type is read-only and crosses as the underlying integer of MenuItemType; a native value
        /// with no named member still arrives as an unnamed enum value, so a switch over it needs a
        /// default branch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        MenuItemType Type
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        /// <summary>
        /// Caption, like ID and Group, is read-only here; the returned BSTR is copied into a
        /// managed string and then freed by the marshaler.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        string Caption
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        int ID
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        /// <summary>
        /// Enable and the other bool properties travel as VARIANT_BOOL, the default for bool in COM
        /// interfaces, where true is -1 and false is 0; the marshaler converts in both directions,
        /// so managed code sees an ordinary bool.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        bool Enable
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            // The setter's value is marked In, so it only travels to the object; reading Enable
            // back afterwards is a separate call that returns whatever the object then holds.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        bool Check
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        int HelpContextID
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        /// <summary>
        /// HelpFile, StatusBarText and BmpFileName each send and receive BSTRs; a null value goes
        /// across as a null BSTR and an empty string as a zero-length BSTR, which the COM object
        /// may handle differently.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        string HelpFile
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        string StatusBarText
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        string BmpFileName
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(9)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(9)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Radio is read-write, while Group, next, has only a getter; that missing setter means one
        /// fewer slot, so adding a setter to Group would shift Click and every later member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        bool Radio
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        bool Group
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
        }
        /// <summary>
        /// Click takes no arguments and returns void at the managed level; the runtime checks the
        /// HRESULT behind it and throws if it reports failure.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        void Click();
        /// <summary>
        /// Tag holds an arbitrary value as a VARIANT in both directions; a boxed primitive read
        /// back is a fresh box, so compare it with Equals rather than by reference.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        object Tag
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// OnClick and OnPopup have getters only and return typed IAnsDelegate interfaces, so
        /// callers fetch the existing object and work through that interface instead of assigning a
        /// new one.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnClick
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnPopup
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Visible is the last member; appending new members after it keeps every existing slot in
        /// place, while inserting above it would not.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        bool Visible
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(16)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(16)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
    #endregion

    #region IWBMenus
    /// <summary>
    /// IWBMenus repeats the collection layout of IWBMenuBars under its own interface ID, with Item
    /// and Add returning IWBMenu instead; the DispIds match (1, 0, -4, 4, 5), and neither
    /// declaration has a member at 2 or 3.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("778bcee5-9171-42a9-8af8-6d75b3318c00")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IWBMenus : global::System.Collections.IEnumerable
    {
        /// <summary>
        /// Count is fetched on every access, so a loop condition such as i &lt; menus.Count makes a
        /// COM call on each pass.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        int Count
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        /// <summary>
        /// Item again sits at DispId 0, but C# does not turn it into an indexer, so managed callers
        /// write menus.Item(x) with a VARIANT-wrapped index.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(0)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        IWBMenu Item([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object i_vntIndex);
        /// <summary>
        /// Same enumerator marshaling as in IWBMenuBars; elements come back as object and need a
        /// cast to IWBMenu.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalCookie = "", MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshal" +
            "er, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f1" +
            "1d50a3a")]
        new global::System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Add takes a caption here rather than a name; both marshal as BSTR, and parameter names
        /// play no part in vtable calls.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        IWBMenu Add([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string i_bstrCaption);
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        void Remove([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object i_vntIndex);
    }
    #endregion

    #region IWBMouseEventArgs
    /// <summary>
    /// IWBMouseEventArgs exposes five read-only values: Button, Modifiers and Delta as 16-bit
    /// shorts, and X and Y as 32-bit ints; the meaning of their bit patterns is not defined by this
    /// declaration.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("92c53018-83fd-46a7-a907-a46860dda556")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IWBMouseEventArgs
    {
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        short Button
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        short Modifiers
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        int X
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        int Y
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
        }
        /// <summary>
        /// Delta is a short, limited to -32768 through 32767; widen it to int before summing
        /// several values to avoid overflow.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        short Delta
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
        }
    }
    #endregion

    #region IWBMouseEventArgsIUO
    /// <summary>
    /// IWBMouseEventArgsIUO mirrors IWBMouseEventArgs with setters instead of getters and has its
    /// own interface ID. It derives from IUnknown only, so calls go through the vtable right after
    /// the three IUnknown slots; the DispIds play no part in binding, and late-bound IDispatch
    /// clients cannot reach it.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("023ed460-2558-4782-a0c5-868180fe826d")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBMouseEventArgsIUO
    {
        /// <summary>
        /// These properties are write-only, so reading Button needs a cast of the same object to
        /// IWBMouseEventArgs, which succeeds only if it also exposes that interface ID.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        short Button
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        short Modifiers
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        int X
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        int Y
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        short Delta
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
    #endregion

    #region IWBNavigator
    /// <summary>
    /// IWBNavigator mixes methods and properties in one dual interface: Insert and Get return
    /// IWBParameterControl pointers, three properties return IWBRect, and five getters return
    /// late-bound IDispatch objects. Count is a method here, not a property as in the menu
    /// collections, so it is called as Count().
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("704b165e-9b56-4936-b7a7-8a6cb6f3b274")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IWBNavigator
    {
        /// <summary>
        /// Insert takes no arguments and returns an IWBParameterControl, so any setup of the
        /// inserted control happens through that returned interface after the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        IWBParameterControl Insert();
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        void Resize();
        /// <summary>
        /// Get takes a plain 32-bit index, unlike the VARIANT index of the menu collections, so
        /// only integers can be passed; the valid range and its base are set by the COM object, and
        /// a failure HRESULT surfaces as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        IWBParameterControl Get([global::System.Runtime.InteropServices.InAttribute()] int lIndex);
        /// <summary>
        /// Count() is a COM call each time, so hoist it out of a loop condition when the count
        /// cannot change during the loop.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        int Count();
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        void Clear();
        /// <summary>
        /// Appearance and BorderStyle pass as the underlying integers of their enum types in both
        /// directions; casting an out-of-range integer to either compiles and is sent unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        AppearanceConstants Appearance
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        BorderStyleConstants BorderStyle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        /// <summary>
        /// hWnd comes back as a pointer-sized IntPtr with no SafeHandle wrapping, so nothing here
        /// tracks whether the window still exists when the handle is used.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        global::System.IntPtr hWnd
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            get;
        }
        /// <summary>
        /// ClientRect, WindowRect and ScrollRect each make a separate call returning an IWBRect
        /// interface; store one in a local when several of its values are needed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        IWBRect ClientRect
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(9)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        IWBRect WindowRect
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        IWBRect ScrollRect
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// BackgroundColor is typed as IntPtr and hidden from IntelliSense by
        /// EditorBrowsableState.Never, though naming it directly still compiles; the value passes
        /// through unconverted as a pointer-sized integer, eight bytes in a 64-bit process and four
        /// in a 32-bit one.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        global::System.IntPtr BackgroundColor
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        /// <summary>
        /// OnDragStart and the four getters after it return object marshaled as IDispatch, so
        /// nothing about their members is known at compile time; callers reach them through dynamic
        /// or reflection-based InvokeMember, where a wrong member name fails only at run time,
        /// unlike the typed OnClick of IWBMenuItem.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        object OnDragStart
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        object OnDragEnd
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        object OnValueChange
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        object OnAxisClick
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(16)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// OnLinkClick at DispId 17 is the final slot, so any new member belongs after it to keep
        /// existing vtable positions fixed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        object OnLinkClick
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(17)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
    }
    #endregion
}

#pragma warning restore 1591
