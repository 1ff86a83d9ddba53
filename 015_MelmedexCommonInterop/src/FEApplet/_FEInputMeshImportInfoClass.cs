namespace Melmedex.Common.Interop.FEApplet
{
    public class _FEInputMeshImportInfoClass
    {
    }
}
