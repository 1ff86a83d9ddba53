/*
 * Distance-from definition with no members; every constructor argument goes straight to the linear
 * definition base.
 */
namespace OblaLio.QIF
{
    internal class DistanceFromCharacteristicDefinition: LinearCharacteristicDefinitionBaseType
    {
        public DistanceFromCharacteristicDefinition( int id, DimensionModifier ? dimensionType, LinearTolerance tolerance, NonTolerance ? nonTolerance ) : base( id, dimensionType, tolerance, nonTolerance )
        {
        }
    }
}
