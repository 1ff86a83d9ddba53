/*
 * Declares an evaluated annotation frame: a component that is also a framed and a planar
 * evaluation, with a moniker for each type, its definition and a transformation matrix.
 */
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Annotations
{
    public interface IAnnotationFrame : IComponent, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>
    {
        IMoniker<IAnnotationFrame> Moniker { get; }
        IMoniker<IAnnotationFrame> GetTargetMoniker(IEvalContext sourceContext);
        IAnnotationFrameDef Definition { get; }

        Matrix Transformation { get; }
    }
}
