namespace Melmedex.Common.Interop.AQWAApplet
{
    public interface IAQWAEventArgsIUO
    {
    }
}
