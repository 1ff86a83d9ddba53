/*
 * Boolean operation codes 0 to 4. Union, BodyUnion and Fuse equal Unite, Difference, Subtraction
 * and Cut equal Subtract, and Intersection equals Intersect.
 */
namespace OblaLio.Modeler
{
  public enum BooleanOperation
  {
    Unite = 0,
    Subtract = 1,
    Intersect = 2,

    Union = Unite,

    BodyUnion = Unite,

    Fuse = Unite,

    Difference = Subtract,

    Subtraction = Subtract,

    Cut = Subtract,

    Intersection = Intersect,

    /// <summary>
    /// Merge and CookieCutInside follow the aliases as 3 and 4.
    /// </summary>
    Merge = 3,

    CookieCutInside = 4,
  }
}
