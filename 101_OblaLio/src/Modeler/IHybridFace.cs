/*
 * Face that pairs a read-only geometry face with a settable topology face.
 */
namespace OblaLio.Modeler
{
    public interface IHybridFace : IFace
    {
        IFace GeomFace { get; }
        new IFace TopoFace { get; set; }
    }
}
