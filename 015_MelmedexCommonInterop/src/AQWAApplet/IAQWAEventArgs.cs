namespace Melmedex.Common.Interop.AQWAApplet
{
    public interface IAQWAEventArgs
    {
    }
}
