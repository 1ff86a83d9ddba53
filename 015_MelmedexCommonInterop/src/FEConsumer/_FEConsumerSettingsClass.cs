namespace Melmedex.Common.Interop.FEConsumer
{
    public class _FEConsumerSettingsClass
    {
    }
}
