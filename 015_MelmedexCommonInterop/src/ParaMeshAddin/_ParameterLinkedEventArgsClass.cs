namespace Melmedex.Common.Interop.ParaMeshAddin
{
    public class _ParameterLinkedEventArgsClass
    {
    }
}
