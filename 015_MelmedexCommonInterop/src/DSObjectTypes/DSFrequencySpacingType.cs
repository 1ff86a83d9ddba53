/*
 * Frequency spacing: linear 0, log 1, then the OB variants 1, 2, 3, 6, 12 and 24 at values 2 to 7.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFrequencySpacingType
    {
        kDSFrequencySpacing_LINEAR = 0,
        kDSFrequencySpacing_LOG,
        kDSFrequencySpacing_OB1,
        kDSFrequencySpacing_OB2,
        kDSFrequencySpacing_OB3,
        kDSFrequencySpacing_OB6,
        kDSFrequencySpacing_OB12,
        kDSFrequencySpacing_OB24
    }
}
