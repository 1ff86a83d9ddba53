namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public interface IDSCommandEditorAuto
    {
    }
}
