/*
 * Exposes PJ_UNLIMITED, a static double set to 1e10, to the blocking code.
 */
using OblaLio;

namespace OblaLio.BlockModeler
{
    public class BlockingGlobals
    {
        public static double PJ_UNLIMITED = 1e10;
    }
}
