namespace Melmedex.Common.Interop.FEConsumer
{
    public class _FEConsumerDataModelClass
    {
    }
}
