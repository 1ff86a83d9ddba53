namespace Melmedex.Common.Interop.AQWAApplet
{
    public interface IAnsAQWACreateParameterEventArgs
    {
    }
}
