/*
 * Holds the faces and tracker for a full blend, which BlendFull runs, giving the modified body
 * through its out parameter.
 */
namespace OblaLio.Modeler
{
  public interface IBlend3Faces
  {
    FullBlendFaces FacesToBlend { get; set; }

    ITracker Tracker { get; set; }

    bool BlendFull(out ISolidBody modifiedBody);

  }
}
