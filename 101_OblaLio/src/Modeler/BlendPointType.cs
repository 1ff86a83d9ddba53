/*
 * Blend point kinds; HardAngular and SoftAngular share the values of Hard and Soft.
 */
namespace OblaLio.Modeler
{
  public enum BlendPointType
  {
    Hard = 0,

    Soft = 1,

    HardAngular = Hard,

    SoftAngular = Soft,

    Rail = 2,

    Free = 3,

    AlignedHard = 4,

    Vertex = 5,

    Locked = 6,
  }
}
