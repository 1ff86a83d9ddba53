namespace Melmedex.Common.Interop.ParaMeshAddin
{
    public enum eProgressionAction
    {
    }
}
