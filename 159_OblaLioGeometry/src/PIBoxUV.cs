/*
 * Wraps a BoxUV as two PIInterval values, one per direction, and rebuilds a BoxUV from them
 * through PIInterval.ToInterval.
 */
namespace OblaLio.Geometry
{
    public struct PIBoxUV
    {
        public PIBoxUV(BoxUV boxUV)
        {
            this.intervalU = new PIInterval(boxUV.IntervalU);
            this.intervalV = new PIInterval(boxUV.IntervalV);
        }
        public BoxUV ToBox()
        {
            return new BoxUV(intervalU.ToInterval(), intervalV.ToInterval());
        }
        /*Fields*/
        private PIInterval intervalU;
        private PIInterval intervalV;
    }
}
