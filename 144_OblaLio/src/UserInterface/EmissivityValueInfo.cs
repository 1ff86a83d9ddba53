/*
 * Gives emissivity one shared, lazily created instance of NormalizedUnitlessDoubleValueInfo;
 * nothing is overridden, so all value handling comes from that base class.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    public class EmissivityValueInfo : NormalizedUnitlessDoubleValueInfo
    {
        private static EmissivityValueInfo instance;

        public static EmissivityValueInfo Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EmissivityValueInfo();
                }

                return instance;
            }
        }
    }
}
