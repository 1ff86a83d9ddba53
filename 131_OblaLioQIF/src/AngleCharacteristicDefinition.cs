/*
 * Plain angle definition with no members; id, modifier, angular tolerance and optional
 * non-tolerance all go straight to the angular base.
 */
namespace OblaLio.QIF
{
    internal class AngleCharacteristicDefinition: AngularCharacteristicDefinitionBaseType
    {
        public AngleCharacteristicDefinition( int id, DimensionModifier ? dimensionType, AngularTolerance tolerance, NonTolerance ? nonTolerance ) : base( id, dimensionType, tolerance, nonTolerance )
        {
        }
    }
}
