namespace Melmedex.Common.Interop.FEControllerObjects
{
    public class _FEModelClass
    {
    }
}
