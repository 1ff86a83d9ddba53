/*
 * Three conversion outcomes. Success is 0, the enum's default.
 */
namespace OblaLio
{
  public enum StatusOfConversion
  {
    Success,
    Failure,
    Unknown
  }
}
