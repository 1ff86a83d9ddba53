/*
 * Facet strip kinds 0 to 13. TriangleList and Triangle share Triangles' value 3, and Right and
 * Left share the handedness values 0 and 1.
 */
namespace OblaLio.Modeler
{
  public enum FacetStripType
  {
    RightHanded = 0,

    LeftHanded = 1,

    Front = 2,

    Triangles = 3,

    TriangleList = Triangles,

    Triangle = Triangles,

    All = 4,

    Regular = 5,

    FixedTri = 6,

    None = 7,

    FlatFill = 8,

    Stitched = 9,

    FillFacet = 10,

    Strip = 11,

    Polylist = 12,

    Unstitched = 13,

    Right = RightHanded,

    Left = LeftHanded,
  }
}
