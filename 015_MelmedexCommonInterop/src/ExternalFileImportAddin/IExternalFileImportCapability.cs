namespace Melmedex.Common.Interop.ExternalFileImportAddin
{
    public interface IExternalFileImportCapability
    {
    }
}
