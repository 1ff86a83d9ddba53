/*
 * Each member's value equals the number in its name, and no member lies between 7 and 15.
 */
namespace OblaLio.Api.V9
{
  public enum AcisVersion
  {
    V22 = 22,
    V21 = 21,
    V20 = 20,
    V19 = 19,
    V18 = 18,
    V17 = 17,
    V16 = 16,
    V15 = 15,
    V7 = 7,
    V6 = 6,
  }
}
