namespace RalvoLio.Controls.Ribbon
{
    /// <summary> Represents the header of a ribbon control tab group.
    /// </summary>
    public class RibbonControlTabGroupHeader : RibbonControlTabGroupBaseControl
    {
    }
}
