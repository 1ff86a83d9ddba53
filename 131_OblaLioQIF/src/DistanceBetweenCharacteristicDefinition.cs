/*
 * Distance-between definition that adds nothing; every constructor argument is forwarded to the
 * linear definition base.
 */
namespace OblaLio.QIF
{
    internal class DistanceBetweenCharacteristicDefinition: LinearCharacteristicDefinitionBaseType
    {
        public DistanceBetweenCharacteristicDefinition( int id, DimensionModifier ? dimensionType, LinearTolerance tolerance, NonTolerance ? nonTolerance ) : base( id, dimensionType, tolerance, nonTolerance )
        {
        }
    }
}
