/*
 * Declares five feature-suppress keys, numbered 0 to 4 in declaration order.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eFeatureSuppressData
{
    kFeatureSuppressScopingMethod,
    kFeatureSuppressComponentSelection,
    kFeatureSuppressMethodType,
    kFeatureSuppressRelativeFeatureHeight,
    kFeatureSuppressSourceFaceRefIds
}
