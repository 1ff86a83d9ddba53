/*
 * Angle-between definition that adds nothing of its own; the constructor hands every argument
 * unchanged to the angular definition base.
 */
namespace OblaLio.QIF
{
    internal class AngleBetweenCharacteristicDefinition: AngularCharacteristicDefinitionBaseType
    {
        public AngleBetweenCharacteristicDefinition( int id, DimensionModifier ? dimensionType, AngularTolerance tolerance, NonTolerance ? nonTolerance ) : base( id, dimensionType, tolerance, nonTolerance )
        {
        }
    }
}
