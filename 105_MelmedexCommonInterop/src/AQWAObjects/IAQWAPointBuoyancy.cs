namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The IAQWAPointBuoyancy type exposes the following members.
    /// </summary>
    [Guid("E6319493-0E1E-4802-AB48-6F4EC2BD38E9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IAQWAPointBuoyancy
    {
        /// <summary>
        /// Get the Id of the object.
        /// </summary>
        [DispId(0x33)]
        uint ID
        {
            // Every member here is a COM vtable slot, and its place in this interface sets the
            // slot. Because the interface is ComImport and dual, early-bound callers reach members
            // by that position. Adding, removing or reordering members shifts every later slot and
            // breaks the binding against the native object. The runtime supplies this InternalCall
            // body, so no managed code runs here.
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
            // The getter repeats the property's DispId so that late-bound IDispatch callers and
            // early-bound callers reach the same member. Changing one of the two ids without the
            // other splits those paths.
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
            // The name crosses the boundary as a BSTR. The getter and setter share DispId 1, so
            // IDispatch treats them as the get and put halves of one property.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            // The setter keeps its In-only BSTR marshalling. It must stay directly after the
            // getter so that the put slot follows the get slot in the vtable.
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
            // This value is read-only here, so only the get slot exists for DispId 0x40. Adding a
            // setter would insert a new vtable slot and shift every member below it.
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
            // IsLinked is read-only through this interface. When it is false, LinkedItemName has
            // no linked object to name.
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
            // The returned BSTR is turned into a managed string by the interop layer.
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
            // NameSuffix keeps both get and put slots under DispId 5. The slots are declared in
            // the same order as the native interface.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(5)]
            get;
            // The put half of NameSuffix is marshalled In only, so any change the native side
            // makes to the string is not copied back.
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
            // Hash is declared as a BSTR-marshalled string, not as a number. Callers receive text
            // and must parse it themselves if they need a numeric value.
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
            // The value is a bitmap file name that includes its extension, as stated in the
            // summary above.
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
            // SelectedImage is read-only here; only Image can be set.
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
            // ChildrenCount is the number of direct children. It bounds the index passed to
            // get_Children.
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
            // PropertiesCount is read-only and shares its layout with the other tree-item members.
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
            // The Visibility getter marshals its return value explicitly as a BSTR.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            get;
            // This setter has no explicit MarshalAs, so it uses the default string marshalling for
            // COM interop.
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
            // UpdateType uses the KAQWAUpdateType enum. It crosses the boundary as that enum's
            // underlying integer type.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(4)]
            get;
            // The UpdateType setter must stay directly after its getter to keep the vtable slot
            // order.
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
            // This bool uses the default COM marshalling for bool in an interface.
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
            // The DispId here is written in decimal (60). It equals 0x3c, which sits between 0x3b
            // (ButtonPress) and 0x3d (IsAnalysisSpecific).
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
            // IsAnalysisSpecific is read-only and is reported by the native object.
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
            // IsHiddenFromTree is read-only and is reported by the native object.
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
        /// Get or set the volume.
        /// </summary>
        [DispId(0x65)]
        double Volume
        {
            // Volume occupies DispId 0x65 on this interface. DispIds are scoped to each interface,
            // so the same id means AppPos on IAQWAPointForce.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x65)]
            get;
            // The Volume setter is passed In only.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x65)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get X.
        /// </summary>
        [DispId(0x66)]
        double X
        {
            // X is exposed as a get-only property. Writes go through the separate Put_X method,
            // which has its own vtable slot declared after SI_X.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x66)]
            get;
        }

        /// <summary>
        /// Get SI_X.
        /// </summary>
        [DispId(0x6b)]
        double SI_X
        {
            // SI_X is read-only and has its own DispId (0x6b), distinct from X (0x66).
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6b)]
            get;
        }

        /// <summary>
        /// Put X.
        /// </summary>
        /// <param name="newVal">newVal</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Put_X([In()] double newVal);

        /// <summary>
        /// Get Y.
        /// </summary>
        [DispId(0x67)]
        double Y
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x67)]
            get;
        }

        /// <summary>
        /// Get SI_Y.
        /// </summary>
        [DispId(0x6c)]
        double SI_Y
        {
            // SI_Y is read-only; it pairs with Y in the same way SI_X pairs with X.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6c)]
            get;
        }

        /// <summary>
        /// Put Y.
        /// </summary>
        /// <param name="newVal">newVal</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Put_Y([In()] double newVal);

        /// <summary>
        /// Get Z.
        /// </summary>
        [DispId(0x68)]
        double Z
        {
            // Z follows the same pattern as X and Y: the getter is here and the write goes through
            // Put_Z.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x68)]
            get;
        }

        /// <summary>
        /// Get SI_Z.
        /// </summary>
        [DispId(0x6d)]
        double SI_Z
        {
            // SI_Z is read-only and uses DispId 0x6d.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6d)]
            get;
        }

        /// <summary>
        /// Put Z.
        /// </summary>
        /// <param name="newVal">newVal</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Put_Z([In()] double newVal);

        /// <summary>
        /// Get AssociatedPartId of position.
        /// </summary>
        [DispId(0x69)]
        uint AssociatedPartId
        {
            // AssociatedPartId is read-only here, so the owning part cannot be changed through
            // this interface.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x69)]
            get;
        }

        /// <summary>
        /// Check the state of the buoyancy.
        /// </summary>
        [DispId(0x6a)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void StateCheck();
    }
}
