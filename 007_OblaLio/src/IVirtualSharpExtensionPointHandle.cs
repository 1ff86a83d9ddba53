/*
 * Declares the same data as the extension handle (parent presentation, side flag, derived
 * geometry, view and line chains), plus a single Location point.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;

    public interface IVirtualSharpExtensionPointHandle : IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        IVirtualSharpPresentation Parent { get; set; }
        IOccurrence CreateOccurrence(IInstance instance);

        // Properties
        IDerivedGeometry DerivedGeometry { get; }
        IAnnotationView View { get; }
        bool IsLeft { get; }
        Point3D[] LineChains { get; }
        Point3D Location { get; }
    }
}
