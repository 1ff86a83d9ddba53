/*
 * Extension line handle that yields separate point lists for selection and for rendering, each
 * taking the current pixel size.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IDimensionExtensionLineHandle : IValidEvaluation
    {
        IDimensionGraphics Parent { get; set; }

        IOccurrence CreateOccurrence(IInstance instance);
        bool TryGetLocationListForSelection(double pixelSize, out Point3D[] points);
        bool TryGetLocationListForRendering(double pixelSize, out Point3D[] points);
        bool IsStartExtension { get; }
    }
}
