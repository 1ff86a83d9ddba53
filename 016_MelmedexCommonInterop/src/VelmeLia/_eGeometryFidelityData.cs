/*
 * Declares a single member, kGeometryFidelityDummyInt, with value 0.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eGeometryFidelityData
{
    kGeometryFidelityDummyInt
}
