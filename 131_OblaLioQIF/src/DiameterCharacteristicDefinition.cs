/*
 * Diameter definition with no members; every constructor argument is forwarded to the linear
 * definition base.
 */
namespace OblaLio.QIF
{
    internal class DiameterCharacteristicDefinition: LinearCharacteristicDefinitionBaseType
    {
        public DiameterCharacteristicDefinition( int id, DimensionModifier ? dimensionType, LinearTolerance tolerance, NonTolerance ? nonTolerance ) : base( id, dimensionType, tolerance, nonTolerance )
        {
        }
    }
}
