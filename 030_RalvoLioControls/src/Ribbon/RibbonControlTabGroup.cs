namespace RalvoLio.Controls.Ribbon
{
    /// <summary> Represents a ribbon control tab group.
    /// </summary>
    public class RibbonControlTabGroup : RibbonControlTabGroupBaseControl
    {
    }
}
