/*
 * Root of the definition hierarchy. It holds the definition id and an optional dimension modifier,
 * both set in the constructor and exposed read-only to every derived definition.
 */
namespace OblaLio.QIF
{
    internal abstract class DimensionalCharacteristicDefinitionBaseType
    {
        private DimensionModifier ? dimensionType;
        private int id;

        public DimensionalCharacteristicDefinitionBaseType( int id, DimensionModifier ? dimensionType )
        {
            this.id = id;
            this.dimensionType = dimensionType;
        }

        public int Id => id;
        public DimensionModifier ? DimensionType => dimensionType;
    }
}
