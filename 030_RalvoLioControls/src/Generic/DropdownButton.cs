using Melmedex.Toolkit.Wpf.Controls;

namespace RalvoLio.Controls.Generic
{
    /// <summary>
    /// The dropdown button that the program's own bars derive their dropdown buttons from (the ribbon's
    /// file menu, the tool options' colour, the status bar): the toolkit's dropdown button, with its
    /// opening, opened and closed events.
    /// </summary>
    public class DropdownButton : MelmedexDropdownButton
    {
    }
}
