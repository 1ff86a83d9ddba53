/*
 * Shared base for angular definitions that adds an angular tolerance and an optional non-tolerance
 * to the id and dimension modifier held by the dimensional base. Both are set once in the
 * constructor and only read afterwards.
 */
namespace OblaLio.QIF
{
    internal abstract class AngularCharacteristicDefinitionBaseType: DimensionalCharacteristicDefinitionBaseType
    {
        private AngularTolerance tolerance;
        private NonTolerance ? nonTolerance;

        public AngularCharacteristicDefinitionBaseType( int id, DimensionModifier ? dimensionType, AngularTolerance tolerance, NonTolerance ? nonTolerance ) : base( id, dimensionType )
        {
            this.tolerance = tolerance;
            this.nonTolerance = nonTolerance;
        }
        
        public AngularTolerance Tolerance => tolerance;
        public NonTolerance ? NonTolerance => nonTolerance;
    }
}
