using OblaLio.Api.V17.Scripting.Attributes;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Specifies the selection field to use when applying new modifications to an existing part.
    /// </summary>
    public enum WorkingField
    {
        /// <summary>
        /// Specifies the selection field of the current part; all other areas of the document remain unchanged.
        /// </summary>
        CurrentPart,
        /// <summary>
        /// Specifies the selection field of the root part of the document; all other parts of the document alter synchronously.
        /// </summary>
        RootPart
    }

    /// <summary>
    /// Specifies the coordinate axis along which drag editing of a body occurs.
    /// </summary>
    [ToggleCreate]
    public enum HandleAxis
    {
        /// <summary>
        /// Specified the XAxis of the selected coordinate system.
        /// </summary>
        X,
        /// <summary>
        /// Specified the YAxis of the selected coordinate system.
        /// </summary>
        Y,
        /// <summary>
        /// Specified the ZAxis of the selected coordinate system.
        /// </summary>
        Z
    }

    /// <summary>
    /// Determines the type of intersection that results from a geometric comparison between two bodies or sets of bodies.
    /// </summary>
    [ToggleCreate]
    public enum IntersectionType
    {
        /// <summary>
        /// Initializes the type of intersection to Unknown.
        /// </summary>
        Unknown,
        /// <summary>
        /// Returns any part of one or more target bodies that is contained entirely within one or more tool bodies, while deleting the intersected tool bodies.
        /// </summary>
        In,
        /// <summary>
        /// Returns any part of one or more target bodies that is not contained entirely within one or more tool bodies, while deleting all tool bodies.
        /// </summary>
        Out,
        /// <summary>
        /// Returns the intersecting parts of one or more target bodies with one or more tool bodies. This operation returns the source target bodies with only the intersecting regions remaining. All tool bodies are deleted.
        /// </summary>
        Meet
    }

    /// <summary>
    /// Determines the visibility of the selected elements.
    /// </summary>
    [ToggleCreate]
    public enum VisibilityType
    {
        /// <summary>
        /// Specifies that all selected designs are visible.
        /// </summary>
        Show,
        /// <summary>
        /// Specifies a hide operation.
        /// </summary>
        Hide,
        /// <summary>
        /// Specifies that the selected elements remain visible under cross sectioning.
        /// </summary>
        AlwaysVisible
    }

    /// <summary>
    /// Specifies surface and curve properties across swept sections.
    /// </summary>
    public enum FillMode
    {
        /// <summary>
        /// The surfaces and curves of the loft perform in 2D similar to the Sketch sweep type.
        /// </summary>
        Sketch,
        /// <summary>
        /// The surfaces and curves of the loft are perpendicular to the section.
        /// </summary>
        Section,
        /// <summary>
        /// The surfaces and curves on the loft are parallel to the XY plane.
        /// </summary>
        Layout,
        /// <summary>
        /// The surfaces and curves of the loft are allowed to twist.
        /// </summary>
        ThreeD
    }

    /// <summary>
    /// Sets the angle of the draft.
    /// </summary>
    [ToggleCreate]
    public enum DraftSide
    {
        /// <summary>
        /// The draft faces are split across the reference plane with some going up and others down.
        /// </summary>
        NoSplit,
        /// <summary>
        /// The draft faces are split across the reference plane by a mid-line.
        /// </summary>
        This,
        /// <summary>
        /// The draft faces are all split above the neutral plane.
        /// </summary>
        Other,
        /// <summary>
        /// The draft faces are all split below the neutral plane.
        /// </summary>
        Both
    }

    /// <summary>
    /// Determines how to create a hole body.
    /// </summary>
    [ToggleCreate]
    public enum CreationType
    {
        /// <summary>
        /// Standard is the first member, so it has the value 0 and is the default of an unset field
        /// of this type.
        /// </summary>
        Standard,
        /// <summary>
        /// Members take implicit values in declaration order. Inserting or reordering members
        /// changes the numbers behind values that are stored or compared as integers.
        /// </summary>
        Exact,
        /// <summary>
        /// Imported has the value 2. New members should be added after it so that existing numbers
        /// stay the same.
        /// </summary>
        Imported
    }

    /// <summary>
    /// Specifies types of cross-section shape.
    /// </summary>
    public enum CrossSectionItemType
    {
        /// <summary>
        /// Unknown has the value 0, so an unassigned field or a default value reads as Unknown
        /// rather than as a real shape.
        /// </summary>
        Unknown,
        /// <summary>
        /// The shape members take the values 1 to 10 in the order shown. An enum value passed to
        /// PauseAndGetInput becomes a drop-down list, so this order is also the order a user is
        /// likely to see.
        /// </summary>
        Channel,
        Circular,
        Disk,
        FlatBar,
        Hat,
        /// <summary>
        /// The single-letter names I, L, T and Z are shape names and are used as they stand.
        /// Changing them changes the text that scripts use.
        /// </summary>
        I,
        L,
        Rectangular,
        T,
        Z,
        /// <summary>
        /// UserDefined is last, with the value 11. A member inserted before it would shift its
        /// number.
        /// </summary>
        UserDefined
    }

    /// <summary>
    /// Specifies the measurement type to be used when modifying a hole body's depth.
    /// </summary>
    [ToggleCreate]
    public enum HoleDepthMeasurementType
    {
        /// <summary>
        /// Uses the parameters as are, without alteration.
        /// </summary>
        ToShoulder,
        /// <summary>
        /// Measures the hole depth from its tip, or deepest end, and not its shoulder.
        /// </summary>
        ToTip
    }

    /// <summary>
    /// Determines the clearance type of a drilled hole.
    /// </summary>
    [ToggleCreate]
    public enum HoleFit
    {
        /// <summary>
        /// Applies nominal clearance to a hole.
        /// </summary>
        Nominal,
        /// <summary>
        /// Applies close-fit clearance to a hole..
        /// </summary>
        Close,
        /// <summary>
        /// Applies medium-fit clearance to a hole.
        /// </summary>
        Medium,
        /// <summary>
        /// Applies free-fit clearance to a hole..
        /// </summary>
        Free
    }
}
