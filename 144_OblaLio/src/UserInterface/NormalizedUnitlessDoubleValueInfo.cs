/*
 * Parses a unitless double through the base parser, then rejects any result outside the closed
 * range 0 to 1.
 */
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    public class NormalizedUnitlessDoubleValueInfo : SrUnitlessDoubleValueInfo
    {
        public override bool TryParse( string valueString, IUnits units, out double value )
        {
            if ( !base.TryParse( valueString, units, out value ) )
                return false;

            // Both ends pass: 0 and 1 are accepted, while -0.01 or 1.01 post the out-of-range
            // status and return false.
            if ( ( value < 0 ) || ( value > 1 ) )
            {
                Session.Current.StatusQueue.ReportStatus( Resources.SrEmissivityOutOfRange );
                return false;
            }

            return true;
        }
    }
}
