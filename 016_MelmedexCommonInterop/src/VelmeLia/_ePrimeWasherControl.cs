namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Declares eleven washer control keys with implicit values 0 (kNumLayersWasher) to 10
/// (kPrimeWasherDSId).
/// </summary>
public enum _ePrimeWasherControl
{
    kNumLayersWasher,
    kLayerHeight,
    kGrowthRate,
    kMoveShrink,
    kMoveShrinkTolerance,
    kPrimeWasherMethod,
    kPrimeWasherNumDivs,
    kPrimeWasherMinNumDivs,
    kPrimeWasherType,
    kPrimeWasherDiameterFactor,
    kPrimeWasherDSId
}
