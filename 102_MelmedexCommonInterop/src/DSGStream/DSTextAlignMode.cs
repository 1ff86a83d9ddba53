/*
 * DS_TA_LEFT and DS_TA_TOP both equal 0, so a zero value matches either name and Enum.ToString may
 * print either one.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    public enum DSTextAlignMode
    {
        DS_TA_BASELINE = 0x18,
        DS_TA_BOTTOM = 8,
        DS_TA_CENTER = 6,
        DS_TA_LEFT = 0,
        DS_TA_RIGHT = 2,
        DS_TA_TOP = 0
    }
}
