/*
 * Describes one body's intersection with a cross section inside a view: an evaluation with a typed
 * moniker, its parent view cross-section info, the nominal body, the body section, and hatch
 * cosmetics.
 */
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
    public interface ICrossSectionBodyIntersection : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ICrossSectionBodyIntersection>, IHighlightable, ISelectionHitComparable
    {
        IMoniker<ICrossSectionBodyIntersection> Moniker { get; }
        IMoniker<ICrossSectionBodyIntersection> GetTargetMoniker(
            IEvalContext sourceContext
        );
        IViewCrossSectionInfo Parent { get; }
        /// <summary>
        /// Declared with new, so through this interface these members hide any same-named inherited
        /// members; a caller holding a base interface reaches the base declaration instead.
        /// </summary>
        new INominalBody NomBody { get; }
        new IHatchCosmetics HatchCosmetics { get; set; }
        new IHatchCosmetics DemandHatchCosmetics { get; }
        new IBodySection BodySection { get; }
    }
}
