namespace Melmedex.Common.Interop.DSObjectsAuto 
{
    /// <summary>
    /// With ComImport and a dual interface, the runtime calls members through the vtable in the
    /// order they are declared here, and late-bound callers use the DispId values. Moving,
    /// inserting or deleting a member shifts every vtable slot after it, so managed calls would
    /// reach the wrong native method. Keep declaration order and DispIds exactly as they are.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("9228B30A-6971-4284-9D30-2E2EB8EFD814")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSSolidAuto
    {

        /// <summary>
        /// Name property
        /// </summary>
        /// <remarks>
        /// The name of the object.
        /// </remarks>
        /// <value> A valid name for an object.</value>
        [System.Runtime.InteropServices.DispId(1)]
        string Name
        {
            // InternalCall means there is no managed body. The getter and setter share DispId 1,
            // so late-bound scripts see Name as a single read/write property. The getter returns a
            // BSTR that the marshaller turns into a string.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter passes the name in as a BSTR. This interface shows no check on which
            // names are accepted. Any rejection comes back from the native object as a COM error,
            // which surfaces as an exception.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// ID property
        /// </summary>
        /// <remarks>
        /// The ID of the object.
        /// </remarks>
        /// <returns> The object ID </returns>
        [System.Runtime.InteropServices.DispId(2)]
        int ID
        {
            // ID is read-only here, so there is no setter slot in the vtable. Adding a setter
            // would shift every later slot.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
        }
        /// <summary>
        /// Class property
        /// </summary>
        /// <remarks>
        /// The type of the object (eObjectTypes).
        /// </remarks>
        /// <returns> The object Type </returns>
        [System.Runtime.InteropServices.DispId(3)]
        int Class
        {
            // Class is exposed as a plain int rather than as an enum type. Callers must compare it
            // against the numeric object type values themselves.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            get;
        }
        /// <summary>
        /// Parent property
        /// </summary>
        /// <remarks>
        /// The object containing this object.
        /// </remarks>
        /// <returns> The object Parent. </returns>
        [System.Runtime.InteropServices.DispId(4)]
        object Parent
        {
            // The parent is marshalled as IDispatch and typed object. Callers must cast or
            // late-bind it to the interface they expect.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Children property
        /// </summary>
        /// <remarks>
        /// The objects contained within this object.
        /// </remarks>
        /// <returns> The object children. </returns>
        [System.Runtime.InteropServices.DispId(5)]
        object Children
        {
            // Children comes back as an IDispatch collection object, not as a managed array or
            // list.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// State property
        /// </summary>
        /// <remarks>
        /// The current state of the object (eObjectStates).
        /// </remarks>
        /// <returns> The object state. </returns>
        [System.Runtime.InteropServices.DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            // Unlike Class, State is typed with the eObjectState enum, so the marshaller passes
            // its underlying integer value directly.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
        }
        /// <summary>
        /// Comments property
        /// </summary>
        /// <remarks>
        /// All of the comments contained by this object.
        /// </remarks>
        /// <returns> The object comments. </returns>
        [System.Runtime.InteropServices.DispId(10)]
        object Comments
        {
            // Comments returns the collection of attached comments as IDispatch. AddComment adds a
            // new entry to that collection.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Tag property
        /// </summary>
        /// <remarks>
        /// This returns or adds or removes a tag from the object.
        /// </remarks>
        /// <value> The given tag for the object </value>
        /// <returns rangecheck="true" type="BSTR[]" member="get"> A tag for the object. </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([System.Runtime.InteropServices.In()] uint index);

        /// <summary>
        /// Tag property
        /// </summary>
        /// <remarks>
        /// This returns or adds or removes a tag from the object.
        /// </remarks>
        /// <value> The given tag for the object </value>
        /// <returns rangecheck="true" type="BSTR[]" member="get"> A tag for the object. </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        void set_Tag([System.Runtime.InteropServices.In()] uint index, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// AddTag() method
        /// </summary>
        /// <remarks>
        /// This appends given tag to the object. If the tag already exists, it is NOT added.
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10003)]
        void AddTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// RemoveTag() method
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10004)]
        void RemoveTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// IsTagInUse() method
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10005)]
        bool get_IsTagInUse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        /// <summary>
        /// TagCount property
        /// </summary>
        /// <remarks>
        /// This method returns how many tags exist for the object.
        /// </remarks>
        /// <returns> The number of tags. </returns>
        [System.Runtime.InteropServices.DispId(10002)]
        uint TagCount
        {
            // TagCount gives the upper bound for the index passed to get_Tag and set_Tag. With two
            // tags, the valid indexes are 0 and 1 if indexing is zero-based. The range itself is
            // enforced by the native object, not here.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10002)]
            get;
        }
        /// <summary>
        /// X1 property
        /// </summary>
        /// <remarks>
        /// The first X value.
        /// </remarks>
        /// <value> The first X value. </value>
        /// <returns> The first X value. </returns>
        [System.Runtime.InteropServices.DispId(11)]
        double X1
        {
            // The corner coordinates are doubles with paired getters and setters. This interface
            // does not require X1 to be less than X2; the two values are simply the two opposite
            // corners.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            get;
            // Setting a coordinate changes only the stored value. UpdatePart is the separate call
            // in this interface meant for pushing edits to the part.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// X2 property
        /// </summary>
        /// <remarks>
        /// The second X value.
        /// </remarks>
        /// <value> The second X value. </value>
        /// <returns> The second X value. </returns>
        [System.Runtime.InteropServices.DispId(12)]
        double X2
        {
            // X2 together with X1 gives the box extent along X. For example, X1 = 2.0 and X2 = 5.0
            // describe a width of 3.0.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            get;
            // The X2 setter keeps DispId 12 to match its getter, so both resolve to one property
            // name for scripts.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// Y1 property
        /// </summary>
        /// <remarks>
        /// The first y value.
        /// </remarks>
        /// <value> The first Y value. </value>
        /// <returns> The first Y value. </returns>
        [System.Runtime.InteropServices.DispId(13)]
        double Y1
        {
            // Y1 follows the same pattern as the X pair and is interpreted in the coordinate
            // system chosen by CoordinateSystemSelection.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            get;
            // The Y1 setter shares DispId 13 with its getter.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// Y2 property
        /// </summary>
        /// <remarks>
        /// The second Y value.
        /// </remarks>
        /// <value> The second Y value. </value>
        /// <returns> The second Y value. </returns>
        [System.Runtime.InteropServices.DispId(14)]
        double Y2
        {
            // Y2 together with Y1 gives the extent along Y.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(14)]
            get;
            // The Y2 setter shares DispId 14 with its getter.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(14)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// Z1 property
        /// </summary>
        /// <remarks>
        /// The first Z value.
        /// </remarks>
        /// <value> The first Z value. </value>
        /// <returns> The first Z value. </returns>
        [System.Runtime.InteropServices.DispId(15)]
        double Z1
        {
            // Z1 follows the same pattern as the X and Y pairs and is interpreted in the selected
            // coordinate system.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(15)]
            get;
            // The Z1 setter shares DispId 15 with its getter.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(15)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// Z2 property
        /// </summary>
        /// <remarks>
        /// The second Z value.
        /// </remarks>
        /// <value> The second Z value. </value>
        /// <returns> The second Z value. </returns>
        [System.Runtime.InteropServices.DispId(16)]
        double Z2
        {
            // Z2 together with Z1 gives the extent along Z.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            get;
            // The Z2 setter shares DispId 16 with its getter.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// CoordinateSystemSelection property
        /// </summary>
        /// <remarks>
        /// The coordinate system to use
        /// </remarks>
        /// <value> The coordinate system to use </value>
        /// <returns> The coordinate system to use. </returns>
        [System.Runtime.InteropServices.DispId(17)]
        int CoordinateSystemSelection
        {
            // CoordinateSystemSelection is a plain int. Which values are valid is decided by the
            // native object, not by this interface.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(17)]
            get;
            // Changing the selection changes how all six corner values are read.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(17)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// AddToGeometry() member function
        /// </summary>
        /// <remarks>
        /// Add this part to the geometry
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(18)]
        void AddToGeometry();
        /// <summary>
        /// AddedToGeometry property
        /// </summary>
        /// <remarks>
        /// Whether or not the primitive has been added to the geometry
        /// </remarks>
        /// <returns> True if the primitive has been added to the geometry, false otherwise. </returns>
        [System.Runtime.InteropServices.DispId(27)]
        bool AddedToGeometry
        {
            // AddedToGeometry reports whether AddToGeometry has taken effect. It has no setter, so
            // callers cannot change the flag directly.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(27)]
            get;
        }
        /// <summary>
        /// UpdatePart() member function
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(21)]
        void UpdatePart();
        /// <summary>
        /// RemovePart() member function
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        void RemovePart();
        /// <summary>
        /// PrototypeId property
        /// </summary>
        /// <remarks>
        /// The prototype ID. This is the ID of the object this explicit object is pointing to in the Prototype Design. If this object is not in the prototype design, 0 is returned.
        /// </remarks>
        /// <returns> The ID of the object in the Prototype Design (0 for the current design). </returns>
        [System.Runtime.InteropServices.DispId(23)]
        uint PrototypeId
        {
            // PrototypeId returns 0 when this object is not in the prototype design. Because 0
            // stands for "none", it is never a real prototype object ID.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(23)]
            get;
        }
        /// <summary>
        /// AddComment() member function
        /// </summary>
        /// <remarks>
        /// Create a new comment attached to this part.
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(24)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();
        /// <summary>
        /// AddFigure() member function
        /// </summary>
        /// <remarks>
        /// Create a new figure attached to this part.
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(25)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddFigure();
        /// <summary>
        /// AddImage() member function
        /// </summary>
        /// <remarks>
        /// Create a new image attached to this part.
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(26)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();
        /// <summary>
        /// AddedPartName property
        /// </summary>
        /// <remarks>
        /// The name of the part is was added to.
        /// </remarks>
        /// <returns> The name of the part the primitive is added to. </returns>
        [System.Runtime.InteropServices.DispId(20)]
        string AddedPartName
        {
            // AddedPartName is read-only and names the part this primitive was added to, so it is
            // only meaningful once AddedToGeometry is true.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(20)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }
}
