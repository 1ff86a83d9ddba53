/*
 * An angular tolerance made of a maximum value, a minimum value and a DefinedAsLimit flag, all
 * fixed at construction. The class does not compare the two values, so their order is up to the
 * caller.
 */
namespace OblaLio.QIF
{
    internal class AngularTolerance
    {
        private AngularValue maxValue;
        private AngularValue minValue;
        private bool definedAsLimit;

        public AngularTolerance(AngularValue maxValue, AngularValue minValue, bool definedAsLimit)
        {
            this.maxValue = maxValue;
            this.minValue = minValue;
            this.definedAsLimit = definedAsLimit;
        }

        public AngularValue MaxValue => maxValue;
        public AngularValue MinValue => minValue;
        public bool DefinedAsLimit => definedAsLimit;
    }
}
