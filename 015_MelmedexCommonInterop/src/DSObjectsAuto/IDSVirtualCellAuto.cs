namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public interface IDSVirtualCellAuto
    {
    }
}
