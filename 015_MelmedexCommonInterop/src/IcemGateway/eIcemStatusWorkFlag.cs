namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// The work status the projection queries write back (GetCommonProjCurvesEndpoints, GetProjCurveEndAt); zero is
    /// success, as with the other status values of the mesher.
    /// </summary>
    public enum eIcemStatusWorkFlag
    {
        ICEM_STATUS_WORKFLAG_OK = 0
    }
}
