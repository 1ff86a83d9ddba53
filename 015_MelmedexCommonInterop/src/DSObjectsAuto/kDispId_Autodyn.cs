/*
 * Binds six named int constants to explicit values, 11 to 13 and 21 to 23, leaving 14 through 20
 * without a name.
 */
using System;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    [Serializable]
    public enum kDispId_Autodyn
    {
        DISPID_AutodynGeometrySelection = 11,
        DISPID_AutodynDefineBy = 12,
        DISPID_AutodynComponentSelection = 13,
        DISPID_AutodynType = 21,
        DISPID_AutodynSuppressed = 22,
        DISPID_AutodynVelocityMagnitude = 23
    }
}
