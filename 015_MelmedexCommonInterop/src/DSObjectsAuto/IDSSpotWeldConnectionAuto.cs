using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto;

/// <summary>
/// Provides automation access to the mechanical Spot Weld Connection Object.
/// </summary>
[ComImport]
[Guid("3377d54c-f627-4adf-ad77-2027413df432")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IDSSpotWeldConnectionAuto
{
    /// <summary>
    /// Gets/Sets the name of an object.
    /// </summary>
    [DispId(1)]
    string Name
    {
        // Declaration order sets the vtable slot of each accessor in this ComImport interface, so
        // the getter must stay ahead of the setter. Moving, adding or removing members shifts
        // every later slot and breaks early-bound callers. Late-bound script callers go through
        // the DispId instead, so both accessors share DispId 1 to act as one property.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;

        // The string is passed as a BSTR and the native side receives a copy. A null string
        // marshals as a null BSTR.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// Gets the ID of an object, this is not a setable.
    /// </summary>
    [DispId(2)]
    int ID
    {
        // ID is read-only, so there is no setter slot. Adding one here would shift the vtable for
        // every member below.
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Gets the Class of an object, this is not a setable property.
    /// </summary>
    [DispId(3)]
    int Class
    {
        // Class comes back as a plain int. Its meaning belongs to the native side, so it should
        // not be treated as an enum here.
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Gets the parent of an object, this is not a setable property.
    /// </summary>
    [DispId(4)]
    object Parent
    {
        // The parent is returned as IDispatch, so callers reach it through late binding unless
        // they cast it to a known interface.
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    /// <summary>
    /// Gets the children of an object, this is not a setable property.
    /// </summary>
    [DispId(5)]
    object Children
    {
        // Children is IDispatch too. Its members can only be discovered through late binding or a
        // cast.
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    /// <summary>
    /// Gets the state of an object, this can be used to test if an item has been suppressed or has been altered by it experience a frevice rebuild.
    /// </summary>
    [DispId(7)]
    Melmedex.Common.Interop.DSObjectTypes.eObjectState State
    {
        // DispId 7 is declared ahead of DispId 6. Vtable order follows declaration, not DispId, so
        // this order must be kept exactly as it is.
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Obtains a reference to the object which controls the parameters for the current object. This is an EngdataParameters object.
    /// </summary>
    [DispId(6)]
    object Parameters
    {
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    /// <summary>
    /// Accesses the comments associated with the current active object, if there are no comments then this is null.
    /// </summary>
    [DispId(11)]
    object Comments
    {
        // The summary says this is null when there are no comments, so check for null before using
        // it.
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    /// <summary>
    /// Adds a new comment to this object.
    /// </summary>
    [DispId(10)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object AddComment();

    /// <summary>
    /// Gets the collection of images associated with this object.
    /// </summary>
    [DispId(13)]
    object Images
    {
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    /// <summary>
    /// Adds a new image to the object and opens the image viewer.
    /// </summary>
    [DispId(14)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object AddImage();

    /// <summary>
    /// Gets the label on a tag, this operation gets the name of the tag at location i.
    /// </summary>
    [DispId(10006)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_Tag([In] uint index);

    /// <summary>
    /// Sets the label on a tag, this operation sets the name of the tag at location i.
    /// </summary>
    [DispId(10006)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_Tag(
        [In] uint index,
        [In]
        [MarshalAs(UnmanagedType.BStr)]
        string newVal);

    /// <summary>
    /// Adds a newly defined tag on the item.
    /// </summary>
    [DispId(10003)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

    /// <summary>
    /// Removes a tag specified by name.
    /// </summary>
    [DispId(10004)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

    /// <summary>
    /// Determines if a tag has been defined using a name specified.
    /// </summary>
    [DispId(10005)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

    /// <summary>
    /// Gets the number of tags defined on the item.
    /// </summary>
    [DispId(10002)]
    uint TagCount
    {
        // The count is unsigned, and it matches the uint index taken by get_Tag and set_Tag. Valid
        // indexes are presumably 0 through TagCount minus 1.
        [DispId(10002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Sets the source object for SourceGeometry.
    /// </summary>
    [DispId(15)]
    object SourceGeometry
    {
        // SourceGeometry is set-only. The object is passed as IDispatch, so it must expose
        // IDispatch. To read the choice back, use SourceName (DispId 16).
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IDispatch)]
        set;
    }

    /// <summary>
    /// Gets the source geometry object name for SourceGeometry.
    /// </summary>
    [DispId(16)]
    string SourceName
    {
        // This returns only the source object's name, not the object, because SourceGeometry has
        // no getter.
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    /// <summary>
    /// Sets the target object for TargetGeometry.
    /// </summary>
    [DispId(17)]
    object TargetGeometry
    {
        // TargetGeometry is set-only, like SourceGeometry. Read the result back through
        // TargetName.
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IDispatch)]
        set;
    }

    /// <summary>
    /// Gets the target geometry object name for TargetGeometry.
    /// </summary>
    [DispId(18)]
    string TargetName
    {
        // This returns only the target object's name.
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    /// <summary>
    /// Gets/Sets the Weld Type.
    /// </summary>
    [DispId(19)]
    Melmedex.Common.Interop.DSObjectTypes.DSSpotWeldTypes WeldType
    {
        // The enum crosses the boundary as its underlying integer, so its values must match the
        // native enumeration.
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// Gets/Sets the material name.
    /// </summary>
    [DispId(20)]
    string MaterialName
    {
        // MaterialName is a BSTR in both directions, with the getter slot ahead of the setter.
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// Gets/Sets the Radius.
    /// </summary>
    [DispId(21)]
    double Radius
    {
        // Radius is passed as a plain double with no unit conversion here. Its unit can be queried
        // with get_UnitStringByDispid(21).
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// Gets/Sets the Shell Thickness Effect.
    /// </summary>
    [DispId(22)]
    bool ShellThicknessEffect
    {
        // A bool marshals to a 4-byte Win32 BOOL by default unless MarshalAs says otherwise.
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// Gets/Sets the Suppressed.
    /// </summary>
    [DispId(23)]
    bool Suppressed
    {
        // Suppressed is likely reflected in State (DispId 7) as well, since that summary mentions
        // suppression.
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// Gets/Sets the penetration tolerance.
    /// </summary>
    [DispId(24)]
    double PenetrationTolerance
    {
        // PenetrationTolerance is a raw double. Its unit is available through
        // get_UnitTypeByDispid(24).
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// Gets the number of weld points.
    /// </summary>
    [DispId(25)]
    int NumWeldPoints
    {
        // NumWeldPoints is read-only. Its value changes through AddNewSpotWeld and RemoveSpotWeld.
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Gets/Sets the stiffness behavior property.
    /// </summary>
    [DispId(28)]
    Melmedex.Common.Interop.DSObjectTypes.DSStiffnessBehavior StiffnessBehavior
    {
        // StiffnessBehavior uses the same enum type as ConnectionBehavior (DispId 32), but the two
        // are separate properties.
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// Gets/Sets the Search for weld point distance.
    /// </summary>
    [DispId(29)]
    double SearchDistance
    {
        // SearchDistance is a raw double. Query its unit by DispId 29 before comparing it with
        // model lengths.
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// Gets/Sets the surface normal tolerance to angle.
    /// </summary>
    [DispId(30)]
    double AngleTol
    {
        // AngleTol is a raw double. Its angle unit can be queried by DispId 30.
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// Gets/Sets the number of connection layers.
    /// </summary>
    [DispId(31)]
    int NumLayers
    {
        // NumLayers is a signed int. The interface itself does not reject zero or negative values.
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// Gets/Sets the ConnectionBehavior behavior property.
    /// </summary>
    [DispId(32)]
    Melmedex.Common.Interop.DSObjectTypes.DSStiffnessBehavior ConnectionBehavior
    {
        // This property shares the DSStiffnessBehavior enum with StiffnessBehavior.
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// Gets/Sets the distance from edge to replace with control point.
    /// </summary>
    [DispId(33)]
    double SnapToEdgeTol
    {
        // SnapToEdgeTol is a raw double whose unit can be queried by DispId 33.
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// Gets the integer part id.
    /// </summary>
    [DispId(112)]
    int PartId
    {
        // DispId 112 is declared ahead of DispId 100 through 111. Again, the slot comes from
        // position, not DispId.
        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Gets a reference to the part array id list.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(100)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray GetSpotWeldIds();

    /// <summary>
    /// Gets a reference to the part array weld location list.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(101)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.AnsSharedArrays.ISharedDoubleArray GetSpotWeldLocations();

    /// <summary>
    /// Adds a new spot weld with a specified ID.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(102)]
    void AddNewSpotWeld([In] int newSpotWeldID);

    /// <summary>
    /// Removes the requested spot weld.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(105)]
    void RemoveSpotWeld([In] int spotWeldID);

    /// <summary>
    /// Sets a spot weld location.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(103)]
    void SetPointLocationValue([In] int spotWeldID, [In] int xyOrz, [In] double val);

    /// <summary>
    /// Determines if a spot weld exists with a given id.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(104)]
    bool DoesSpotWeldExist([In] int spotWeldID);

    /// <summary>
    /// Gets/Sets the current items in the worksheet.
    /// </summary>
    [DispId(106)]
    Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray CurrentItemsInWorksheet
    {
        // MarshalAs Interface hands back the shared array's vtable interface rather than
        // IDispatch. Attribute order on an accessor does not matter.
        [DispId(106)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        // The setter takes the same interface type, so a caller can pass back an array obtained
        // from the getter.
        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.Interface)]
        set;
    }

    /// <summary>
    /// Allows exporting the part to csv format (format is required by spreadsheet).
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(107)]
    void ExportToCSVFileFormat([In] [MarshalAs(UnmanagedType.BStr)] string pFileName);

    /// <summary>
    /// Returns a delegate that will fire when a point is added.
    /// </summary>
    [DispId(108)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnHitPointAdded
    {
        // OnHitPointAdded is read-only. Subscribers attach to the returned delegate object, not to
        // a .NET event.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Returns whether the property can be parameterized.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(34)]
    bool get_CanParameterize([In] int dispid);

    /// <summary>
    /// Gets the unittype by its dispid.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(35)]
    int get_UnitTypeByDispid([In] int dispid);

    /// <summary>
    /// Unit string associated by dispID (integer).
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(36)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_UnitStringByDispid([In] int dispid);

    /// <summary>
    /// Parameter name associated by dispid (integer).
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(37)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_ParamNameByDispid([In] int dispid);

    /// <summary>
    /// Notifies when a point has been added.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(109)]
    void NotifyOnHitPointAdded([In] double x, [In] double y, [In] double z);

    /// <summary>
    /// Returns a delegate that will fire when a point has been picked.
    /// </summary>
    [DispId(110)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnPointPicked
    {
        // OnPointPicked is read-only, like OnHitPointAdded, and its delegate is paired with
        // NotifyPointPicked (DispId 111).
        [DispId(110)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Notifies when a point has been picked.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(111)]
    void NotifyPointPicked();
}
