/*
 * Groups one element's body index and ID, result-position type, supported results, element ID and
 * a short diffraction flag.
 */
namespace Melmedex.Common.Interop.AQWAObjects;

public struct SAQWAElemData
{
    public uint BodyIndex;

    public KAQWATypeOfResultPostn ElemType;

    public KAQWASupportedResults SupportedResultsAtElem;

          public uint AQWAElemID;

    public short IsDiffracting;
    public uint BodyID;
};
