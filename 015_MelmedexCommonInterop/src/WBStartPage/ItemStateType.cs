namespace Melmedex.Common.Interop.WBStartPage
{
    public enum ItemStateType
    {
    }
}
