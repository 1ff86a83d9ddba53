namespace OblaLio.Modeler
{
  /// <summary>
  /// Modeler attribute names used for bodies, faces and edges.
  /// </summary>
  public enum AttributeType
  {
    /// <summary>
    /// Numeric values are fixed explicitly, so keep them unchanged when members are added; Name is
    /// zero and therefore the default value.
    /// </summary>
    Name = 0,

    Id = 1,

    LayerName = 2,

    LayerId = 3,

    /// <summary> bool </summary>
    Visible = 4,

    /// <summary> bool </summary>
    SoftEdge = 5,

    /// <summary> float </summary>
    Thickness = 6,

    /// <summary> float </summary>
    ThicknessOffset = 7,

    /// <summary> string </summary>
    LineFont = 8,

    /// <summary> string </summary>
    /// <seealso cref="OblaLio.Geometry.Tags"></seealso>
    Tag = 9,

    /// <summary> string </summary>
    Alias = 10,

    /// <summary> string </summary>
    MelmedexPId = 11,

    /// <summary> string </summary>
    PName = 12,

    /// <summary> float </summary>
    StrideTag = 13,

    /// <summary> float </summary>
    StrideBlobTag = 14,

    /// <summary>
    /// New attribute names take the next free number.
    /// </summary>
    UpdateState = 15,

    Partner = 16,

    ID = Id,

    /// <summary>The persistent name of a topology entity, as PName</summary>
    Topology = PName,

    CmFaceName = 17,

    CustomAttribute = 18,

    String = 19,

    UniqueId = 20,

    RemoteId = 21,

    SecondaryColor = 22,

    SystemHidden = 23,

    DesignEntity = 24,

    RHINO_ATTRIB_OBJECTID = 25,

    PersistentName = 26,

    None = 27,

    MidSurfaceThickness = 28,

    CATIAV5GEOSET = 29,

    CADVISIBILITY = 30,

    SPAATTRIB_COLOR = 31,

    Layer = 32,

    TriFacetID = 33,

    Persistent = 34,

    MelmedexCurve = 35,

    HiddenEdge = 36,

    Integer = 37,

    SystemMesh = 38,

    LMAttribute = 39,

    V222_WireVisibility = 40,

    EdgeRounding = 41,

    Visibility = 42,

    MidSurfaceOffset = 43,

    ACTUALANSYSID = 44,

    Publication = 45,

    SPAATTRIB_NAME = 46,

    SPAATTRIB_LAYER_NAME = 47,
  }
}
