/*
 * Two implicit codes: no arguments at 0, the other at 1.
 */
namespace Melmedex.Common.Interop.Gfx;

public enum _ePassingEventsArgumentsDS
{
    kPassingEventsNoArgumentsDS,
    kPassingEventsAfterFETreatmentDS
}
