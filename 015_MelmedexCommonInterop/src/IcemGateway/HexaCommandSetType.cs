namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// The dimension argument of the projection lookups (GetProjIdent, GetProjName): edge 1, surface 2, body 3, as
    /// eDormantType numbers them; NONE (-1) names no geometric dimension (a family).
    /// </summary>
    public enum HexaCommandSetType
    {
        NONE = -1,
        PROJ_EDGE = 1,
        PROJ_SURFACE = 2,
        PROJ_BODY = 3
    }
}
