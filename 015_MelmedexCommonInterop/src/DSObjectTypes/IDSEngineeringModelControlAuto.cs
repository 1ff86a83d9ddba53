namespace Melmedex.Common.Interop.DSObjectTypes
{
    public interface IDSEngineeringModelControlAuto
    {
    }
}
