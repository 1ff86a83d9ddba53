/*
 * Declares a placement relationship between drawing views that also reports the direction in which
 * a view aligns with a given parent evaluation.
 */
namespace OblaLio.Drawing
{
    public interface IAlignedPlacementRelationship :
        IPlacementViewRelationship,
        IViewRelationship,
		OblaLio.Xml.Serialization.IHasXmlUnknownData,
        OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider,
        IHasDeterminantView,
        IDetachableRelationship<IDrawingView, IPlacementViewRelationship>
    {
        OblaLio.Geometry.Direction AlignmentDirection( IEvaluation parent );
    }
}
