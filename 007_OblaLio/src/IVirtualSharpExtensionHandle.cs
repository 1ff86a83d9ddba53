/*
 * Declares a handle belonging to an IVirtualSharpPresentation, flagged left or not by IsLeft, that
 * carries derived geometry, a view and line chain points and can create an occurrence.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;


    public interface IVirtualSharpExtensionHandle : IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        IVirtualSharpPresentation Parent { get; set; }
        IOccurrence CreateOccurrence(IInstance instance);


        // Properties
        IDerivedGeometry DerivedGeometry { get; }
        IAnnotationView View { get; }
        bool IsLeft { get; }
        Point3D[] LineChains { get; }
    }

}
