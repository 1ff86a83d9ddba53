/*
 * Object kinds numbered 0 to 22 without gaps, one per modeled item such as cabinet, heat sink, fan
 * or vent; 0 marks an unknown object and is the default value.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansIceObjectType
    {
        ANS_ICE_UNKNOWNOBJECT = 0,
        ANS_ICE_CABINETOBJECT = 1,
        ANS_ICE_NETWORK2DOBJECT = 2,
        ANS_ICE_NETWORK3DOBJECT = 3,
        ANS_ICE_SIMPLIFIEDHEATSINKOBJECT = 4,
        ANS_ICE_DETAILEDHEATSINKOBJECT = 5,
        ANS_ICE_HEATEXCHANGEROBJECT = 6,
        ANS_ICE_WIREOBJECT = 7,
        ANS_ICE_OPENINGOBJECT = 8,
        ANS_ICE_GRILLOBJECT = 9,
        ANS_ICE_SOURCEOBJECT = 10,
        ANS_ICE_PCBOBJECT = 11,
        ANS_ICE_ENCLOSUREOBJECT = 12,
        ANS_ICE_PLATEOBJECT = 13,
        ANS_ICE_WALLOBJECT = 14,
        ANS_ICE_PERIODICBOUNDARIESOBJECT = 15,
        ANS_ICE_BLOCKOBJECT = 16,
        ANS_ICE_FANOBJECT = 17,
        ANS_ICE_BLOWEROBJECT = 18,
        ANS_ICE_RESISTANCEOBJECT = 19,
        ANS_ICE_PACKAGEOBJECT = 20,
        ANS_ICE_CADOBJECT = 21,
        /// <summary>
        /// This is the highest value, 22; a new kind appended after it would take 23.
        /// </summary>
        ANS_ICE_VENTOBJECT = 22,
    }
}
