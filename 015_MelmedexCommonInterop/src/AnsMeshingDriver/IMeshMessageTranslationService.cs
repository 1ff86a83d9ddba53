namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    public interface IMeshMessageTranslationService
    {
    }
}
