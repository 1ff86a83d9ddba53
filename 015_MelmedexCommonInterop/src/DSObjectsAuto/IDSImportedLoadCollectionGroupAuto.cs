namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public interface IDSImportedLoadCollectionGroupAuto
    {
    }
}
