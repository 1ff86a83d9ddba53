namespace OblaLio.Modeler
{
  /// <summary>
  /// Describes the collision status between two solids
  /// </summary>
  public enum CollisionType
  {
    /// <summary>There is no collision</summary>
    None = 0,

    /// <summary>The two solids are touching</summary>
    Touch = 1,

    /// <summary>The two solids intersect</summary>
    Volume = 2,

    /// <summary>The tool solid is entirely inside the target solid</summary>
    Contained = 3,

    /// <summary>The tool solid is entirely inside the target solid, and touching the boundary</summary>
    ContainedTouch = 4,

    Nowhere = None,

    Separate = None,

    NoCommonRegion = None,

    Touching = Touch,

    Intersect = Volume,

    ContainedBy = Contained,

    /// <summary>The target covers the tool: the tool solid is entirely inside the target solid</summary>
    Covers = Contained,

    Enclosing = ContainedTouch + 1,

    OnlyEdgesAndFacesAreCoincident,

    GeneralCollision,

    ManyFaces,

    Cylinder,

    Contain,

    Overlap,

    Contains,

    Coincident,
  }
}
