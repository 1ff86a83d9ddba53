/*
 * A linear tolerance made of a maximum value, a minimum value and a DefinedAsLimit flag, all fixed
 * at construction. The two values are not compared here, so their order is up to the caller.
 */
namespace OblaLio.QIF
{
    internal class LinearTolerance
    {
        private LinearValue maxValue;
        private LinearValue minValue;
        private bool definedAsLimit;

        public LinearTolerance(LinearValue maxValue, LinearValue minValue, bool definedAsLimit)
        {
            this.maxValue = maxValue;
            this.minValue = minValue;
            this.definedAsLimit = definedAsLimit;
        }

        public LinearValue MaxValue => maxValue;
        public LinearValue MinValue => minValue;
        public bool DefinedAsLimit => definedAsLimit;
    }
}
