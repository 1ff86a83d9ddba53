namespace Melmedex.Common.Interop.MelmedexWB
{
    public interface IWBSession
    {
    }
}
