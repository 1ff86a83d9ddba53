/*
 * Declares an annotation frame that is also a bounded, planar transform instance and component,
 * and adds a ViewOrientTransform matrix.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;

    public interface IViewAnnotationFrameBase : IAnnotationFrame, IComponent, ITransformInstance, IInstance, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IInstance>, IHasMoniker<ITransformInstance>, IHasMoniker<IComponent>, IBounded, IHasMoniker<IAnnotationFrame>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IAnnotationHasDeterminants
    {


        // Properties
        Matrix ViewOrientTransform { get; }
    }
}
