/*
 * Abstract base for coordinate definitions that only forwards the id and dimension modifier to the
 * dimensional base.
 */
namespace OblaLio.QIF
{
    internal abstract class CoordinateCharacteristicDefinitionBaseType: DimensionalCharacteristicDefinitionBaseType
    {
        public CoordinateCharacteristicDefinitionBaseType( int id, DimensionModifier ? dimensionType ) : base( id, dimensionType )
        {
        }
    }
}
