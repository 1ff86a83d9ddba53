/*
 * Exposes TopoOptPreview items keyed by evaluation, the current display mode as an integer, an
 * inverse-surface test, and an optional minimum feature size that can be set, with a read-only
 * companion in inches.
 */
using OblaLio.Geometry;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing.Design;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    public interface ISpecialResultsModule
    {
        Dictionary<OblaLio.IEvaluation, TopOptPreviewItem> TopoOptPreview { get; }
        int CurrentDisplayMode { get; }
        bool IsInverseSurface();
        double? MinFeatureSize { get; set; }
        double? MinFeatureSizeInches { get; }
    }
}
