/*
 * A single failure code, Failure, which is also the zero default.
 */
namespace OblaLio.Modeler
{
  public enum GeneralFailure
  {
    Failure = 0,
  }
}
