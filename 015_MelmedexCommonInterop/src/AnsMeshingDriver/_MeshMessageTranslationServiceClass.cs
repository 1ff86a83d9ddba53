namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    public class _MeshMessageTranslationServiceClass
    {
    }
}
