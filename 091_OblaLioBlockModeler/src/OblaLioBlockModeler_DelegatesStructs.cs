/*
 * Declares a delegate that takes blocking parameters and a twod flag and returns an int.
 */
using Melmedex.Common.Interop.IcemGateway;

namespace OblaLio.BlockModeler
{
    public delegate int DoCreateBlockingDelegate (_sIcemHexaBlockingParams blockingParams, bool twod);
}
