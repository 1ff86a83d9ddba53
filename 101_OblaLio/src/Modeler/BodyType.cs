/*
 * Body kinds numbered 0 to 6, marked obsolete so that each use warns callers to move to interface
 * types.
 */
namespace OblaLio.Modeler
{
  [System.Obsolete("Use interface type instead")]
  public enum BodyType
  {
    Empty = 0,

    Acorn = 1,

    Wire = 2,

    Sheet = 3,

    Solid = 4,

    General = 5,
    Stride = 6,
  }
}
