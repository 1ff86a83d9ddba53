/*
 * Angle-from definition that adds nothing; every constructor argument is forwarded unchanged to
 * the angular definition base.
 */
namespace OblaLio.QIF
{
    internal class AngleFromCharacteristicDefinition: AngularCharacteristicDefinitionBaseType
    {
        public AngleFromCharacteristicDefinition( int id, DimensionModifier ? dimensionType, AngularTolerance tolerance, NonTolerance ? nonTolerance ) : base( id, dimensionType, tolerance, nonTolerance )
        {
        }
    }
}
