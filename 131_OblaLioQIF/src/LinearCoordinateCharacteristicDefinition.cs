/*
 * Linear coordinate definition that stores its own linear tolerance and non-tolerance, because the
 * coordinate base holds neither. Unlike the linear base, the non-tolerance parameter and property
 * are declared without the nullable marker.
 */
namespace OblaLio.QIF
{
    internal class LinearCoordinateCharacteristicDefinition: CoordinateCharacteristicDefinitionBaseType
    {
        private LinearTolerance tolerance;
        private NonTolerance nonTolerance;
    
        public LinearCoordinateCharacteristicDefinition( int id, DimensionModifier ? dimensionType, LinearTolerance tolerance, NonTolerance nonTolerance ) : base( id, dimensionType )
        {
            this.tolerance = tolerance;
            this.nonTolerance = nonTolerance;
        }
        
        public LinearTolerance Tolerance => tolerance;
        public NonTolerance NonTolerance => nonTolerance;
    }
}
