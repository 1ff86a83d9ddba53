namespace Melmedex.Common.Interop.AnsCoreObjects
{
    public interface IAnsRegisterFileEventArgs
    {
    }
}
