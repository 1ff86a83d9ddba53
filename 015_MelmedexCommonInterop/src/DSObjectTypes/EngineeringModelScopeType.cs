namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum EngineeringModelScopeType
    {
    }
}
