/*
 * Implicit values run from 0 at V21 up to 15 at V6, so the integer falls as the version number
 * rises.
 */
namespace OblaLio.Api.V9
{
  public enum CatiaVersion
  {
    V21,
    V20,
    V19,
    V18,
    V17,
    V16,
    V15,
    V14,
    V13,
    V12,
    V11,
    V10,
    V9,
    V8,
    V7,
    V6
  }
}
