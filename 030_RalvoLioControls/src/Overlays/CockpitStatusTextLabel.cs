/*
 * Label subclass with no members, distinct only by its type.
 */
using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    public class CockpitStatusTextLabel : Label
    {
    }
}
