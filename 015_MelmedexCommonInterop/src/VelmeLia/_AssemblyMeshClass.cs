namespace Melmedex.Common.Interop.VelmeLia
{
    public class _AssemblyMeshClass
    {
    }
}
