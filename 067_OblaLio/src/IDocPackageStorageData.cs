/*
 * Builds a DocPackageStorage, the type IDocPackagePart.GetStorage returns, for a given part.
 */
namespace OblaLio
{
    public interface IDocPackageStorageData
    {
        DocPackageStorage CreateDocPackageStorage(IDocPackagePart part);
    }
}
