namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// The kind of a projection entity, passed as the dimension argument of GetProjIdent/GetProjName: point 0,
    /// edge (curve) 1, surface 2, volume (body) 3.
    /// </summary>
    public enum eDormantType
    {
        P = 0,
        E = 1,
        S = 2,
        V = 3
    }
}
