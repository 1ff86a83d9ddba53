/*
 * Common contract for generated objects, each exposing the nominal evaluation it comes from.
 */
namespace OblaLio
{
  public interface IGeneratedObject
  {
    IEvaluation NominalSource { get; }
  }
}
