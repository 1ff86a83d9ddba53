/*
 * A length as a double with optional precision settings. Decimal places and significant figures
 * default to null, so new LinearValue(2.5, 3) keeps 2.5 with three decimal places and no
 * significant-figure count.
 */
namespace OblaLio.QIF
{
    internal class LinearValue
    {
        private double value;
        private int ? decimalPlaces;
        private int ? significantFigures;

        public LinearValue( double value, int ? decimalPlaces = null, int ? significantFigures = null )
        {
            this.value = value;
            this.decimalPlaces = decimalPlaces;
            this.significantFigures = significantFigures;
        }
        
        public double Value => value;
        public int ? DecimalPlaces => decimalPlaces;
        public int ? SignificantFigures => significantFigures;
    }
}
