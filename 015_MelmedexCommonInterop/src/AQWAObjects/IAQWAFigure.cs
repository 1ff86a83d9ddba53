namespace Melmedex.Common.Interop.AQWAObjects
{
    public interface IAQWAFigure
    {
    }
}
