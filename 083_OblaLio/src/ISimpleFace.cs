/*
 * Declares a generated face traced to a nominal face, with FragmentIndex telling apart pieces of
 * that face.
 */
using OblaLio.Geometry;

namespace OblaLio
{
  public interface ISimpleFace : IGeneratedFace, IHasMoniker<ISimpleFace>
  {
    new IMoniker<ISimpleFace> Moniker
    {
      get;
    }

    IMoniker<ISimpleFace> GetTargetMoniker(IEvalContext sourceContext);

    INominalFace NominalSource { get; }

    int FragmentIndex { get; }

  }
}
