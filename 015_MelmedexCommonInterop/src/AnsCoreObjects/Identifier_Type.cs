namespace Melmedex.Common.Interop.AnsCoreObjects
{
    /// <summary>
    /// The kind of a topology identifier, passed as the dimension argument of the mesher's reference lookups
    /// (GetProjIdForRefId, GetProjIdent): face 2, body 3.
    /// </summary>
    public enum Identifier_Type
    {
        Melmedex_Identifier_FACE = 2,
        Melmedex_Identifier_BODY = 3
    }
}
