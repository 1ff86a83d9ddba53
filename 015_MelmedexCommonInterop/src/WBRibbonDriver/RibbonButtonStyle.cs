namespace Melmedex.Common.Interop.WBRibbonDriver
{
    public enum RibbonButtonStyle
    {
    }
}
