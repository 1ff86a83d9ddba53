/*
 * Shared base for linear definitions that adds a linear tolerance and an optional non-tolerance to
 * the id and dimension modifier held by the dimensional base. Both are set once and only read
 * afterwards.
 */
namespace OblaLio.QIF
{
    internal abstract class LinearCharacteristicDefinitionBaseType: DimensionalCharacteristicDefinitionBaseType
    {
        private LinearTolerance tolerance;
        private NonTolerance ? nonTolerance;

        public LinearCharacteristicDefinitionBaseType( int id, DimensionModifier ? dimensionType, LinearTolerance tolerance, NonTolerance ? nonTolerance ) : base( id, dimensionType )
        {
            this.tolerance = tolerance;
            this.nonTolerance = nonTolerance;
        }
        
        public LinearTolerance Tolerance => tolerance;
        public NonTolerance ? NonTolerance => nonTolerance;
    }
}
