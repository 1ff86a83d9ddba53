/*
 * Two annotation spaces: Model is 0 and View is 1 by implicit numbering.
 */
namespace OblaLio.Api.V9
{
  public enum AnnotationSpace
  {
    Model,
    View
  }
}
