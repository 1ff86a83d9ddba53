namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The IAQWAPointForce type exposes the following members.
    /// </summary>
    [Guid("0D172573-E82A-4136-A600-466EE70F37B0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IAQWAPointForce
    {
        /// <summary>
        /// Get the Id of the object.
        /// </summary>
        [DispId(0x33)]
        uint ID
        {
            // This interface repeats the common tree-item members with the same DispIds as
            // IAQWAPointBuoyancy. It has its own Guid, so its vtable layout is bound separately.
            // Member order here sets each slot, and reordering breaks early-bound calls to the
            // native object.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x33)]
            get;
        }

        /// <summary>
        /// Get the KAQWAClassID of the object.
        /// </summary>
        [DispId(0x34)]
        KAQWAClassID Class
        {
            // The Class getter shares DispId 0x34 on both the property and the accessor.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x34)]
            get;
        }

        /// <summary>
        /// Get or set the string name of the object.
        /// </summary>
        [DispId(1)]
        string Name
        {
            // The Name getter returns a BSTR; its get and put halves share DispId 1.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            // The Name setter passes the new name In only, as a BSTR.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1)]
            [param: MarshalAs(UnmanagedType.BStr), In()]
            set;
        }

        /// <summary>
        /// Get a boolean that reveals if the chosen object is propagated. Meaning that if one of its parent or grand parent is a myElement.
        /// </summary>
        [DispId(0x40)]
        bool IsPropagated
        {
            // IsPropagated is read-only and exposes only a get slot.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x40)]
            get;
        }

        /// <summary>
        /// Get a boolean that reveals if the specified object is linked to another object, an element for example.
        /// </summary>
        [DispId(0x41)]
        bool IsLinked
        {
            // IsLinked is read-only. When it is false, LinkedItemName has no linked object to
            // name.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x41)]
            get;
        }

        /// <summary>
        /// Get the name of the linked object (if the object is linked).
        /// </summary>
        [DispId(0x3f)]
        string LinkedItemName
        {
            // The LinkedItemName getter returns a BSTR.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x3f)]
            get;
        }

        /// <summary>
        /// Get or set the string NameSuffix of the object. This method is currently not implemented.
        /// </summary>
        [DispId(5)]
        string NameSuffix
        {
            // NameSuffix keeps both of its slots so that the vtable order matches the native
            // interface.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(5)]
            get;
            // The NameSuffix setter is marshalled In only as a BSTR.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(5)]
            [param: MarshalAs(UnmanagedType.BStr), In()]
            set;
        }

        /// <summary>
        /// Get the Hash of the item. This is an internal unique, unsigned 32-bit integer. This will be equal to the ID of the item unless the data is an array, in which case it will be an index.
        /// If the item is not an array, the index will be 0.
        /// </summary>
        [DispId(6)]
        string Hash
        {
            // Hash is carried as a string, so callers get text rather than an integer.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(6)]
            get;
            // The Hash setter shares DispId 6 with its getter.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(6)]
            [param: MarshalAs(UnmanagedType.BStr), In()]
            set;
        }

        /// <summary>
        /// Get or set the image of the item. The string must be the name of the image as a bitmap file (we will add assumed filepath, so filename is sufficient, but must include filetype, e.g. ".bmp").
        /// </summary>
        [DispId(0x35)]
        string Image
        {
            // The value is a bitmap file name that includes its extension.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x35)]
            get;
            // The Image setter is marshalled In only as a BSTR.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x35)]
            [param: MarshalAs(UnmanagedType.BStr), In()]
            set;
        }

        /// <summary>
        /// Get the names of the selected image of the item. The string will be the name of the image as a bitmap file
        /// (we will assume a filepath for the bitmaps, so filename is sufficient) or an Melmedex-line icon.
        /// </summary>
        [DispId(0x36)]
        string SelectedImage
        {
            // SelectedImage is read-only.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x36)]
            get;
        }

        /// <summary>
        /// Get the count of the number of children at one level below the item.
        /// </summary>
        [DispId(0x37)]
        int ChildrenCount
        {
            // ChildrenCount bounds the index accepted by get_Children.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x37)]
            get;
        }

        /// <summary>
        /// Get the count of properties defined for this item.
        /// </summary>
        [DispId(0x38)]
        int PropertiesCount
        {
            // PropertiesCount is read-only.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x38)]
            get;
        }

        /// <summary>
        /// Get or set the visibility of the object. This is a user definable field available for use in conditional re-ordering of tree items.
        /// </summary>
        [DispId(2)]
        string Visibility
        {
            // The Visibility getter returns an explicit BSTR.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            get;
            // The Visibility setter relies on the default string marshalling for COM interop.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(2)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Simulates a Double-Mouse-Click on the item and show the corresponding dialog box.
        /// </summary>
        /// <param name="dispid">dispid</param>
        /// <param name="pDisp">pDisp</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x3b)]
        void ButtonPress([In()] int dispid, [In(), MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Get or set the UpdateType of the object.
        /// </summary>
        [DispId(4)]
        KAQWAUpdateType UpdateType
        {
            // UpdateType is an enum value passed as its underlying integer.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(4)]
            get;
            // The UpdateType setter shares DispId 4 with its getter.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(4)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get or set the state of ShowIfBetaOnly in the object.
        /// </summary>
        [DispId(7)]
        bool ShowIfBetaOnly
        {
            // ShowIfBetaOnly is a bool read through DispId 7.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(7)]
            get;
            // The ShowIfBetaOnly setter shares DispId 7 with its getter.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(7)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get the StateIcon of the object. Denotes whether the data is out-of-date or up-to-date.
        /// </summary>
        [DispId(60)]
        KAQWAIconState UptoDateState
        {
            // The DispId is written in decimal (60), which equals 0x3c.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(60)]
            get;
        }

        /// <summary>
        /// Get a boolean that reveals if the chosen object has different values depending on the analysis type, static or fatigue.
        /// </summary>
        [DispId(0x3d)]
        bool IsAnalysisSpecific
        {
            // IsAnalysisSpecific is read-only.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x3d)]
            get;
        }

        /// <summary>
        /// Get a boolean that that reveals if the data is Hidden if the AQWAData or DMFrame is being used by another object or process.
        /// The AQWAData Analysis type is specifically for this check.
        /// </summary>
        [DispId(0x3e)]
        bool IsHiddenFromTree
        {
            // IsHiddenFromTree is read-only.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x3e)]
            get;
        }

        /// <summary>
        /// Get the String name for myItem using dispid as the identifier.
        /// </summary>
        /// <param name="dispid">dispid</param>
        /// <returns>string</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In()] int dispid);

        /// <summary>
        /// Get the unittype from AQWA of the item (whether it is a length, mass, acceleration etc...). This determines what the
        /// units are displayed in, i.e units on a tabbed datagrid.
        /// </summary>
        /// <param name="dispid">dispid</param>
        /// <returns>KAQWAType</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(9)]
        KAQWAType get_UnitType([In()] int dispid);

        /// <summary>
        /// Get the object at position i in this items storage array. The PRIVATE protected objects are not available.
        /// </summary>
        /// <param name="i">i</param>
        /// <returns>object</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x39)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In()] int i);

        /// <summary>
        /// Get or set the AppPos.
        /// </summary>
        [DispId(0x65)]
        string AppPos
        {
            // AppPos is a string passed as a BSTR. On this interface it reuses DispId 0x65, which
            // is Volume on IAQWAPointBuoyancy; DispIds are resolved per interface.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x65)]
            get;
            // This setter has no explicit MarshalAs, so it uses the default string marshalling for
            // COM interop.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x65)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get or set the Behaviour.
        /// </summary>
        [DispId(0x66)]
        KAQWAPointLoadBehaviour Behaviour
        {
            // Behaviour is a KAQWAPointLoadBehaviour enum passed as its underlying integer.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x66)]
            get;
            // The Behaviour setter shares DispId 0x66 with its getter.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x66)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get or set the Definition.
        /// </summary>
        [DispId(0x67)]
        KAQWAPointLoadDefinition Definition
        {
            // Definition is a KAQWAPointLoadDefinition enum with both get and put slots.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x67)]
            get;
            // The Definition setter must stay directly after its getter to keep the slot order.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x67)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get or set the Magnitude.
        /// </summary>
        [DispId(0x68)]
        double Magnitude
        {
            // Magnitude is a double passed by value.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x68)]
            get;
            // The Magnitude setter is passed In only.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x68)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get or set the DirVertex.
        /// </summary>
        [DispId(0x69)]
        string DirVertex
        {
            // The DirVertex getter returns a BSTR.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x69)]
            get;
            // This setter has no explicit MarshalAs and uses the default string marshalling.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x69)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get or set the CompX.
        /// </summary>
        [DispId(0x6a)]
        double CompX
        {
            // CompX, CompY and CompZ take consecutive DispIds (0x6a to 0x6c). Each is a separate
            // read-write double.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6a)]
            get;
            // The CompX setter shares DispId 0x6a with its getter.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6a)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get or set the CompY.
        /// </summary>
        [DispId(0x6b)]
        double CompY
        {
            // CompY is read and written through DispId 0x6b.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6b)]
            get;
            // The CompY setter shares DispId 0x6b with its getter.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6b)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get or set the CompZ.
        /// </summary>
        [DispId(0x6c)]
        double CompZ
        {
            // CompZ is read and written through DispId 0x6c.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6c)]
            get;
            // The CompZ setter shares DispId 0x6c with its getter.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6c)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get or set the CompDir.
        /// </summary>
        [DispId(0x6d)]
        KAQWAPointLoadDirectionAxes CompDir
        {
            // CompDir uses the KAQWAPointLoadDirectionAxes enum, passed as its underlying integer.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6d)]
            get;
            // The CompDir setter shares DispId 0x6d with its getter.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6d)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Check the state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6e)]
        void StateCheck();
    }
}
