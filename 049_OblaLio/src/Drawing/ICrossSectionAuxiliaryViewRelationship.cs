/*
 * Ties a drawing view relationship to a planar cross section through two monikers and a flip flag,
 * and inherits detachment from its determinant through IDetachableRelationship.
 */
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
    public interface ICrossSectionAuxiliaryViewRelationship : IAuxiliaryViewRelationship, IReversibleViewRelationship, IOrientationViewRelationship, IViewRelationship, IOrientationRelationship, IHasDeterminantView, IDetachableRelationship<IDrawingView, IOrientationViewRelationship>
    {
        IMoniker<IDrawingView> ArrowViewMoniker { get; }
        IMoniker<IBasePlanarCrossSection> CrossSectionMoniker { get; }
        bool Flip { get; }
    }
}
