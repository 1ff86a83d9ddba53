namespace Melmedex.Common.Interop.FEConsumer
{
    public interface IFEConsumerDataModel
    {
    }
}
