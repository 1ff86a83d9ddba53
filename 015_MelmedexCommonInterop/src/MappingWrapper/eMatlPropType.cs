namespace Melmedex.Common.Interop.MaterialPropertyEnums
{
    public enum eMatlPropType
    {
    }
}
