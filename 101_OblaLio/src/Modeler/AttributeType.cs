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
  }
}
