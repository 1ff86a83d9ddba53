/*
 * Fillet direction codes. UserDefinedNone is -1, so the zero default is NonFillet.
 */
namespace OblaLio.Modeler
{
  public enum FilletType
  {
    UserDefinedNone = -1,

    NonFillet = 0,

    AlongU = 1,

    AlongV = 2,

    AlongUandV = 3,
  }
}
