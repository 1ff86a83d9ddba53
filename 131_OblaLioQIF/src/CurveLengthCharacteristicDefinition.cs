/*
 * Curve-length definition with no members; every constructor argument goes straight to the linear
 * definition base.
 */
namespace OblaLio.QIF
{
    internal class CurveLengthCharacteristicDefinition: LinearCharacteristicDefinitionBaseType
    {
        public CurveLengthCharacteristicDefinition( int id, DimensionModifier ? dimensionType, LinearTolerance tolerance, NonTolerance ? nonTolerance ) : base( id, dimensionType, tolerance, nonTolerance )
        {
        }
    }
}
