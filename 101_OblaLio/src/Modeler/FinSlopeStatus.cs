/*
 * Slope status codes: NoError is 0 and the default, then two error codes, then Rising and Falling.
 */
namespace OblaLio.Modeler
{
  public enum FinSlopeStatus
  {
    NoError = 0,

    ErrorFailed = 1,

    ErrorInfinite = 2,

    Rising = 3,

    Falling = 4,
  }
}
