using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    /// Subclass of ImageResourceScope with an empty constructor, adding no members of its own.
    /// </summary>
    public class CockpitBracketImageResourceScope : ImageResourceScope
    {
        public CockpitBracketImageResourceScope()
        {
        }
    }
}
